[assembly: System.Reflection.AssemblyVersion("4.1.15.0")]
