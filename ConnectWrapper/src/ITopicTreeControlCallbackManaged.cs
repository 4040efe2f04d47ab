/// <summary>
/// Declares three callbacks, each taking one string, for selection changes, item additions and item
/// deletions.
/// </summary>
public interface ITopicTreeControlCallbackManaged
{
    void DoSelectionChangedCallback(string s);
    void DoItemAddedCallback(string s);
    void DoItemDeletedCallback(string s);
}
