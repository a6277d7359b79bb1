using System.CodeDom.Compiler;

namespace Quick_Diabete_2.it.milaro.regport
{
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public delegate void CallSetDiabeteCompletedEventHandler(object sender, CallSetDiabeteCompletedEventArgs e);
}
