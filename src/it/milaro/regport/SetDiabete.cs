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

namespace Quick_Diabete_2.it.milaro.regport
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

	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Namespace="https://portal.health-registry.example/collector/webservices_server_diabete.php", Name="SetDiabeteBinding")]
	public class SetDiabete : SoapHttpClientProtocol
	{
		private SendOrPostCallback CallSetDiabeteOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		private CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedHandler;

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

		public SetDiabete()
		{
			this.Url = Quick_Diabete_2.Properties.Settings.Default.Quick_Diabete_2_it_milaro_regport_SetDiabete;
			if (this.IsLocalFileSystemWebService(this.Url))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
				return;
			}
			this.useDefaultCredentialsSetExplicitly = true;
		}

		public event CallSetDiabeteCompletedEventHandler CallSetDiabeteCompleted
		{
			add
			{
				CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler;
				CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler1 = this.callSetDiabeteCompletedHandler;
				do
				{
					callSetDiabeteCompletedEventHandler = callSetDiabeteCompletedEventHandler1;
					CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler2 = (CallSetDiabeteCompletedEventHandler)Delegate.Combine(callSetDiabeteCompletedEventHandler, value);
					callSetDiabeteCompletedEventHandler1 = Interlocked.CompareExchange<CallSetDiabeteCompletedEventHandler>(ref this.callSetDiabeteCompletedHandler, callSetDiabeteCompletedEventHandler2, callSetDiabeteCompletedEventHandler);
				}
				while (callSetDiabeteCompletedEventHandler1 != callSetDiabeteCompletedEventHandler);
			}
			remove
			{
				CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler;
				CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler1 = this.callSetDiabeteCompletedHandler;
				do
				{
					callSetDiabeteCompletedEventHandler = callSetDiabeteCompletedEventHandler1;
					CallSetDiabeteCompletedEventHandler callSetDiabeteCompletedEventHandler2 = (CallSetDiabeteCompletedEventHandler)Delegate.Remove(callSetDiabeteCompletedEventHandler, value);
					callSetDiabeteCompletedEventHandler1 = Interlocked.CompareExchange<CallSetDiabeteCompletedEventHandler>(ref this.callSetDiabeteCompletedHandler, callSetDiabeteCompletedEventHandler2, callSetDiabeteCompletedEventHandler);
				}
				while (callSetDiabeteCompletedEventHandler1 != callSetDiabeteCompletedEventHandler);
			}
		}

		[return: SoapElement("RESULT")]
		[SoapRpcMethod("https://portal.health-registry.example/collector/webservices_server_diabete.php/SetDiabete", RequestNamespace="https://portal.health-registry.example/collector/webservices_server_diabete.php", ResponseNamespace="https://portal.health-registry.example/collector/webservices_server_diabete.php")]
		public Diabete CallSetDiabete(string SCHEDAXML, string CODM, string VERSIONE)
		{
			object[] objArray = base.Invoke("CallSetDiabete", new object[] { SCHEDAXML, CODM, VERSIONE });
			return (Diabete)objArray[0];
		}

		public void CallSetDiabeteAsync(string SCHEDAXML, string CODM, string VERSIONE)
		{
			this.CallSetDiabeteAsync(SCHEDAXML, CODM, VERSIONE, null);
		}

		public void CallSetDiabeteAsync(string SCHEDAXML, string CODM, string VERSIONE, object userState)
		{
			if (this.CallSetDiabeteOperationCompleted == null)
			{
				this.CallSetDiabeteOperationCompleted = new SendOrPostCallback(this.OnCallSetDiabeteOperationCompleted);
			}
			base.InvokeAsync("CallSetDiabete", new object[] { SCHEDAXML, CODM, VERSIONE }, this.CallSetDiabeteOperationCompleted, userState);
		}

		private void OnCallSetDiabeteOperationCompleted(object arg)
		{
			if (this.callSetDiabeteCompletedHandler != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArg = (InvokeCompletedEventArgs)arg;
				this.callSetDiabeteCompletedHandler(this, new CallSetDiabeteCompletedEventArgs(invokeCompletedEventArg.Results, invokeCompletedEventArg.Error, invokeCompletedEventArg.Cancelled, invokeCompletedEventArg.UserState));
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
	[SoapType(Namespace="https://portal.health-registry.example/collector/webservices_server_diabete.php")]
	public class Diabete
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

		public Diabete()
		{
		}
	}

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public class CallSetDiabeteCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public Diabete Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (Diabete)this.results[0];
			}
		}

		internal CallSetDiabeteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
