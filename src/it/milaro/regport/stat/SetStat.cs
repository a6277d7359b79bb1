using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Quick_Diabete_2.it.milaro.regport.stat
{
	public class TrustAllCertificatePolicy : ICertificatePolicy
	{
		public TrustAllCertificatePolicy()
		{
		}

		public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
		{
			return problem == 0;
		}
	}

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	[WebServiceBinding(Namespace="http://portal.health-registry.example/soap/SetStat", Name="SetStatBinding")]
	public class SetStat : SoapHttpClientProtocol
	{
		private SendOrPostCallback CallSetStatOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		private CallSetStatCompletedEventHandler callSetStatCompletedHandler;

		public string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public SetStat()
		{
			this.Url = Quick_Diabete_2.Properties.Settings.Default.Quick_Diabete_2_it_milaro_regport_stat_SetStat;
			if (this.IsLocalFileSystemWebService(this.Url))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
				return;
			}
			this.useDefaultCredentialsSetExplicitly = true;
		}

		public event CallSetStatCompletedEventHandler CallSetStatCompleted
		{
			add
			{
				CallSetStatCompletedEventHandler callSetStatCompletedEventHandler;
				CallSetStatCompletedEventHandler callSetStatCompletedEventHandler1 = this.callSetStatCompletedHandler;
				do
				{
					callSetStatCompletedEventHandler = callSetStatCompletedEventHandler1;
					CallSetStatCompletedEventHandler callSetStatCompletedEventHandler2 = (CallSetStatCompletedEventHandler)Delegate.Combine(callSetStatCompletedEventHandler, value);
					callSetStatCompletedEventHandler1 = Interlocked.CompareExchange<CallSetStatCompletedEventHandler>(ref this.callSetStatCompletedHandler, callSetStatCompletedEventHandler2, callSetStatCompletedEventHandler);
				}
				while (callSetStatCompletedEventHandler1 != callSetStatCompletedEventHandler);
			}
			remove
			{
				CallSetStatCompletedEventHandler callSetStatCompletedEventHandler;
				CallSetStatCompletedEventHandler callSetStatCompletedEventHandler1 = this.callSetStatCompletedHandler;
				do
				{
					callSetStatCompletedEventHandler = callSetStatCompletedEventHandler1;
					CallSetStatCompletedEventHandler callSetStatCompletedEventHandler2 = (CallSetStatCompletedEventHandler)Delegate.Remove(callSetStatCompletedEventHandler, value);
					callSetStatCompletedEventHandler1 = Interlocked.CompareExchange<CallSetStatCompletedEventHandler>(ref this.callSetStatCompletedHandler, callSetStatCompletedEventHandler2, callSetStatCompletedEventHandler);
				}
				while (callSetStatCompletedEventHandler1 != callSetStatCompletedEventHandler);
			}
		}

		[return: SoapElement("RESULT")]
		[SoapRpcMethod("https://portal.health-registry.example/collector/webservices_server_diab_stat.php/SetStat", RequestNamespace="", ResponseNamespace="")]
		public Stat_Diabete CallSetStat(string SCHEDAXML, string CODM)
		{
			object[] objArray = base.Invoke("CallSetStat", new object[] { SCHEDAXML, CODM });
			return (Stat_Diabete)objArray[0];
		}

		public void CallSetStatAsync(string SCHEDAXML, string CODM)
		{
			this.CallSetStatAsync(SCHEDAXML, CODM, null);
		}

		public void CallSetStatAsync(string SCHEDAXML, string CODM, object userState)
		{
			if (this.CallSetStatOperationCompleted == null)
			{
				this.CallSetStatOperationCompleted = new SendOrPostCallback(this.OnCallSetStatOperationCompleted);
			}
			base.InvokeAsync("CallSetStat", new object[] { SCHEDAXML, CODM }, this.CallSetStatOperationCompleted, userState);
		}

		private void OnCallSetStatOperationCompleted(object arg)
		{
			if (this.callSetStatCompletedHandler != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArg = (InvokeCompletedEventArgs)arg;
				this.callSetStatCompletedHandler(this, new CallSetStatCompletedEventArgs(invokeCompletedEventArg.Results, invokeCompletedEventArg.Error, invokeCompletedEventArg.Cancelled, invokeCompletedEventArg.UserState));
			}
		}

		public new void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}

		private bool IsLocalFileSystemWebService(string url)
		{
			if (url == null || url == string.Empty)
			{
				return false;
			}
			Uri uri = new Uri(url);
			if (uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return true;
			}
			return false;
		}
	}

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "2.0.50727.3074")]
	[Serializable]
	[SoapType(Namespace="http://portal.health-registry.example/soap/SetStat")]
	public class Stat_Diabete
	{
		private string sCHEDAXMLField;

		private string rESULTField;

		public string SCHEDAXML
		{
			get
			{
				return this.sCHEDAXMLField;
			}
			set
			{
				this.sCHEDAXMLField = value;
			}
		}

		public string RESULT
		{
			get
			{
				return this.rESULTField;
			}
			set
			{
				this.rESULTField = value;
			}
		}

		public Stat_Diabete()
		{
		}
	}

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public class CallSetStatCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public Stat_Diabete Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (Stat_Diabete)this.results[0];
			}
		}

		internal CallSetStatCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
