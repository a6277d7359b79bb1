/*
 * Carries the rejected text of an entry with a routed event, and dispatches it by casting the
 * handler to InvalidEntryEventHandler and passing sender plus these arguments.
 */
using System;
using System.Windows;

namespace Quick_Diabete_2
{
	public class InvalidEntryEventArgs : RoutedEventArgs
	{
		private string _entry;

		public string Entry
		{
			get
			{
				return this._entry;
			}
		}

		public InvalidEntryEventArgs(RoutedEvent id, string entry)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}
			this.RoutedEvent = id;
			this._entry = entry;
		}

		protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
		{
			((InvalidEntryEventHandler)genericHandler).Invoke(genericTarget, this);
		}
	}
}
