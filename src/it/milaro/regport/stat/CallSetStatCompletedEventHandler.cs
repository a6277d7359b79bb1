using System.CodeDom.Compiler;

namespace Quick_Diabete_2.it.milaro.regport.stat
{
	[GeneratedCode("System.Web.Services", "2.0.50727.3053")]
	public delegate void CallSetStatCompletedEventHandler(object sender, CallSetStatCompletedEventArgs e);
}
