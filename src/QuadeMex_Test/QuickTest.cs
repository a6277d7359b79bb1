namespace Quick_Diabete_2.QuadeMex_Test {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="QuickSoapBinding", Namespace="http://www.quademex.it")]
    public class QuickTest : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback inviaMessaggioOperationCompleted;
        
        public event inviaMessaggioCompletedEventHandler inviaMessaggioCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.quademex.it", ResponseElementName="inviaMessaggioResponse", ResponseNamespace="http://www.quademex.it", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("quickInviati")]
        public int inviaMessaggio(Header header, MessaggioQuickBody messaggioQuickBody, out int quickRegistratiCorrettamente, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] out ErroreQuick[] erroreQuick) {
            object[] results = this.Invoke("inviaMessaggio", new object[] {
                        header,
                        messaggioQuickBody});
            quickRegistratiCorrettamente = ((int)(results[1]));
            erroreQuick = ((ErroreQuick[])(results[2]));
            return ((int)(results[0]));
        }
        
        public void inviaMessaggioAsync(Header header, MessaggioQuickBody messaggioQuickBody) {
            if ((this.inviaMessaggioOperationCompleted == null)) {
                this.inviaMessaggioOperationCompleted = new System.Threading.SendOrPostCallback(this.OninviaMessaggioOperationCompleted);
            }
            this.InvokeAsync("inviaMessaggio", new object[] {
                        header,
                        messaggioQuickBody}, this.inviaMessaggioOperationCompleted, null);
        }
        
        private void OninviaMessaggioOperationCompleted(object arg) {
            if ((this.inviaMessaggioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.inviaMessaggioCompleted(this, new inviaMessaggioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void inviaMessaggioCompletedEventHandler(object sender, inviaMessaggioCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class inviaMessaggioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal inviaMessaggioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public int quickRegistratiCorrettamente {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        public ErroreQuick[] erroreQuick {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ErroreQuick[])(this.results[2]));
            }
        }
    }
}
