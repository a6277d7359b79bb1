namespace Quick_Diabete_2.QuadeMex_Singola {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="QuickSoapBinding", Namespace="http://www.quademex.it")]
    public class QuickSingola : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback inviaSchedaSingolaOperationCompleted;
        
        public event inviaSchedaSingolaCompletedEventHandler inviaSchedaSingolaCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.quademex.it", ResponseElementName="inviaSchedaSingolaResponse", ResponseNamespace="http://www.quademex.it", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("quickInviati")]
        public int inviaSchedaSingola(Header header, MessaggioSchedaSingolaBody messaggioSchedaSingolaBody, out int quickRegistratiCorrettamente, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] out QuadeMex.ErroreQuick[] erroreQuick) {
            object[] results = this.Invoke("inviaSchedaSingola", new object[] {
                        header,
                        messaggioSchedaSingolaBody});
            quickRegistratiCorrettamente = ((int)(results[1]));
            erroreQuick = ((QuadeMex.ErroreQuick[])(results[2]));
            return ((int)(results[0]));
        }
        
        public void inviaSchedaSingolaAsync(Header header, MessaggioSchedaSingolaBody messaggioSchedaSingolaBody) {
            if ((this.inviaSchedaSingolaOperationCompleted == null)) {
                this.inviaSchedaSingolaOperationCompleted = new System.Threading.SendOrPostCallback(this.OninviaSchedaSingolaOperationCompleted);
            }
            this.InvokeAsync("inviaSchedaSingola", new object[] {
                        header,
                        messaggioSchedaSingolaBody}, this.inviaSchedaSingolaOperationCompleted, null);
        }
        
        private void OninviaSchedaSingolaOperationCompleted(object arg) {
            if ((this.inviaSchedaSingolaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.inviaSchedaSingolaCompleted(this, new inviaSchedaSingolaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void inviaSchedaSingolaCompletedEventHandler(object sender, inviaSchedaSingolaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class inviaSchedaSingolaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal inviaSchedaSingolaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        
        public QuadeMex.ErroreQuick[] erroreQuick {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QuadeMex.ErroreQuick[])(this.results[2]));
            }
        }
    }
}
