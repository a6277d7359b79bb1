using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Quick_Diabete_2.it.milaro.regport.ricevi
{
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Namespace="https://regport.registry.example/collector/webservices_server_estraidiabete.php", Name="getDiabeteBinding")]
	public class getDiabete : SoapHttpClientProtocol
	{
		private SendOrPostCallback CallgetDiabeteOperationCompleted;

		public event CallgetDiabeteCompletedEventHandler CallgetDiabeteCompleted;

		[return: SoapElement("RESULT")]
		[SoapRpcMethod("https://regport.registry.example/collector/webservices_server_estraidiabete.php/getDiabete", RequestNamespace="https://regport.registry.example/collector/webservices_server_estraidiabete.php", ResponseNamespace="https://regport.registry.example/collector/webservices_server_estraidiabete.php")]
		public Estrai_Diabete CallgetDiabete(string assistito, string dataInizio, string dataFine, string codiceMMG)
		{
			object[] objArray = base.Invoke("CallgetDiabete", new object[] { assistito, dataInizio, dataFine, codiceMMG });
			return (Estrai_Diabete)objArray[0];
		}

		public void CallgetDiabeteAsync(string assistito, string dataInizio, string dataFine, string codiceMMG)
		{
			if (this.CallgetDiabeteOperationCompleted == null)
			{
				this.CallgetDiabeteOperationCompleted = new SendOrPostCallback(this.OnCallgetDiabeteOperationCompleted);
			}
			base.InvokeAsync("CallgetDiabete", new object[] { assistito, dataInizio, dataFine, codiceMMG }, this.CallgetDiabeteOperationCompleted, null);
		}

		private void OnCallgetDiabeteOperationCompleted(object arg)
		{
			if (this.CallgetDiabeteCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArg = (InvokeCompletedEventArgs)arg;
				this.CallgetDiabeteCompleted(this, new CallgetDiabeteCompletedEventArgs(invokeCompletedEventArg.Results, invokeCompletedEventArg.Error, invokeCompletedEventArg.Cancelled, invokeCompletedEventArg.UserState));
			}
		}
	}

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "2.0.50727.3074")]
	[Serializable]
	[SoapType(Namespace="https://regport.registry.example/collector/webservices_server_estraidiabete.php")]
	public class Estrai_Diabete
	{
		private string rETURNField;

		public string RETURN
		{
			get
			{
				return this.rETURNField;
			}
			set
			{
				this.rETURNField = value;
			}
		}
	}

	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public delegate void CallgetDiabeteCompletedEventHandler(object sender, CallgetDiabeteCompletedEventArgs e);

	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public class CallgetDiabeteCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public Estrai_Diabete Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (Estrai_Diabete)this.results[0];
			}
		}

		internal CallgetDiabeteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
