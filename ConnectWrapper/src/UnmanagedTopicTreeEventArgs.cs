/*
 * Event data holding one string, Dti, fixed at construction and exposed read-only.
 */
using System;

public class UnmanagedTopicTreeEventArgs : EventArgs
{
    private string _dti;

    public string Dti
    {
        get
        {
            return this._dti;
        }
    }

    public UnmanagedTopicTreeEventArgs(string dti)
    {
        this._dti = dti;
    }
}
