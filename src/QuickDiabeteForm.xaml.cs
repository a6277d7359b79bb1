/*
 * Holds the state of a WPF window that implements IComponentConnector and IStyleConnector: a mutex
 * handle, three flags, two startup objects, a progress window shared across instances, public data
 * fields, and a native SendMessage import.
 */
using Microsoft.Win32;
using Quick_Diabete_2.PriviRo;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Shell;
using System.Xml.Serialization;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ListView = System.Windows.Controls.ListView;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;
using ToolBar = System.Windows.Controls.ToolBar;
using Window = System.Windows.Window;

namespace Quick_Diabete_2
{
	public partial class QuickDiabeteForm : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Kept as an instance field, so the mutex object stays referenced for as long as the
		/// window is.
		/// </summary>
		private Mutex _m;

		private bool createdNew;

		private bool exitFromMenu;

		/// <summary>
		/// Set once Salva ed esci has written the card to SchedaDiabeteOutput.xml.
		/// </summary>
		private bool schedaSalvata;

		private StartUpSiciliaDiabete tagStartUpSiciliaDiabete;

		private StartUpSiciliaScompenso tagStartUpSiciliaScompenso;

		/// <summary>
		/// Static, so every instance of this window class shares the same progress window
		/// reference.
		/// </summary>
		private static ProgressWindow progressWindow;

		/// <summary>
		/// Public and not initialized here, so it stays null until something assigns it.
		/// </summary>
		public PiedeDiabetico eoPiede;

		public List<PAMeas> listPADomiciliare;

		/// <summary>
		/// Win32 SendMessage import; with CharSet.Auto, current Windows resolves it to the Unicode
		/// entry point.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
	}
}
