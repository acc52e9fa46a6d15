using System;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Atalasoft.Twain;
using Microsoft.VisualBasic.FileIO;
using System.Resources;
using System.Linq;
using System.Drawing;
using CustomComponents;
namespace ScanNTagApplication
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		public delegate void ActivateFormDelegate(object obj, EventArgs e);
		static DateFilter dateFilterHistory = new DateFilter();
		static bool firstSearch = true;
		static string queryStringHistory = "";
		public static int exceptionCounter = 0;
		static bool BrowsingPackages = false;
		static CompareSearchResultItems comparerClass = null;
		static bool systemShutdown = false;

		delegate void SetLongOperationProgressValueDelegate(int newValue);
		public delegate void ShowCheckForUpdatesDelegate(int nTotalBytes);
		delegate void SetLongOperationFinishedDelegate();

		/// <summary>
		/// Delegate used to begin Asynchronous calls
		/// </summary>
		/// <returns>An integer that represents an index of the proper record to edit after all the changes are complete</returns>
		public delegate int AsyncInvoke();
		public delegate void SimpleDelegate();
	}
}
