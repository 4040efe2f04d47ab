/*
 * Chooses a support action from a single command-line argument or, failing that, from one
 * keypress. One action prints the access rules of the three tagging.odb database files under the
 * common application data folder and then waits for a key. The other shows an admin form as a
 * modal dialog.
 */
using System;
using System.Text;

namespace Connect.Common.Cmd.User
{
    class Program
    {
        static void Main(string[] args)
        {
            Dispatcher(args);
        }

        static void Dispatcher(string[] args)
        {
            // Exactly one argument selects the action by name, compared case-insensitively through
            // ToUpper, and an unrecognised name exits with no output. Zero or several arguments go
            // to the keypress prompt instead.
            if (args.Length == 1)
            {
                if (args[0].ToUpper() == "ODB-VIEW")
                {
                    OdbViewAccess();
                    return;
                }
                if (args[0].ToUpper() == "FORM")
                {
                    FutureFeatureFix();
                    return;
                }
            }
            else
            {
                Console.Write("Enter support key: ");
                // The key is read without echo and matched case-sensitively, so only a lowercase
                // 'p' or 'f' does anything.
                var keyInfo = Console.ReadKey(true);
                if (keyInfo.KeyChar == 'p')
                {
                    OdbViewAccess();
                }
                if (keyInfo.KeyChar == 'f')
                {
                    FutureFeatureFix();
                }
            }
        }

        static void FutureFeatureFix()
        {
            Admin.FeatureFixForm app = new Admin.FeatureFixForm();
            app.ShowDialog();
        }

        static void OdbViewAccess()
        {                      
            string comAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Each path is reported on its own, so a missing -shm or -wal file prints its error
            // message without stopping the others.
            Console.WriteLine(ViewFileSecurity(comAppData+ @"\t4w\.db\tagging.odb"));
            Console.WriteLine(ViewFileSecurity(comAppData + @"\t4w\.db\tagging.odb-shm"));
            Console.WriteLine(ViewFileSecurity(comAppData + @"\t4w\.db\tagging.odb-wal"));
            Console.ReadKey(true);
        }

        /// <summary>
        /// Returns the file name, then each rule's account name followed by its rights indented two
        /// spaces. Any exception returns only its message.
        /// </summary>
        public static string ViewFileSecurity(string FileName)
        {
            try
            {
                StringBuilder info = new StringBuilder();
                info.AppendLine(FileName);
                System.IO.FileInfo fi = new System.IO.FileInfo(FileName);

                System.Security.AccessControl.FileSecurity fsec = fi.GetAccessControl();

                // FileSecurity.GetAccessRules() Method
                //http://msdn.microsoft.com/en-us/library/c5173kda.aspx
                System.Security.AccessControl.AuthorizationRuleCollection rules = fsec.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                foreach (System.Security.AccessControl.AuthorizationRule rule in rules)
                {
                    info.AppendLine(rule.IdentityReference.ToString());

                    // A rule of another type keeps its identity line but gets no rights line.
                    System.Security.AccessControl.FileSystemAccessRule fsarule = rule as System.Security.AccessControl.FileSystemAccessRule;

                    if (fsarule != null)
                    {
                        info.AppendLine("  " + fsarule.FileSystemRights.ToString());

                    }
                }
                return info.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
