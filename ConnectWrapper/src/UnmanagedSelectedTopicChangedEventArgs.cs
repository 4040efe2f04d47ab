/*
 * Event data holding one string, which the constructor sets once and Dti then returns.
 */
using System;

public class UnmanagedSelectedTopicChangedEventArgs : EventArgs
{
	private string _dti;

	public string Dti
	{
		get
		{
			return _dti;
		}
	}

	public UnmanagedSelectedTopicChangedEventArgs(string dti)
	{
		_dti = dti;
	}
}
