namespace Quick_Diabete_2.PriviRo {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="QuickSoapBinding", Namespace="http://www.quademex.it")]
    public class Quick_Symenix : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback richiediSchedeOperationCompleted;
        
        public event richiediSchedeCompletedEventHandler richiediSchedeCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.quademex.it", ResponseElementName="risultatoRichiestaSchede", ResponseNamespace="http://www.quademex.it", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("schedeTrovate")]
        public int richiediSchede(string tipoScheda, string versione, string codiceAssistito, [System.Xml.Serialization.XmlElementAttribute(DataType="date")] System.DateTime dataInizio, [System.Xml.Serialization.XmlIgnoreAttribute()] bool dataInizioSpecified, [System.Xml.Serialization.XmlElementAttribute(DataType="date")] System.DateTime dataFine, [System.Xml.Serialization.XmlIgnoreAttribute()] bool dataFineSpecified, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool schedeTrovateSpecified, out int schedeInviate, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool schedeInviateSpecified, out risultatoRichiestaSchedeSchede schede, out QuadeMex.ErroreQuick erroreQuick) {
            object[] results = this.Invoke("richiediSchede", new object[] {
                        tipoScheda,
                        versione,
                        codiceAssistito,
                        dataInizio,
                        dataInizioSpecified,
                        dataFine,
                        dataFineSpecified});
            schedeTrovateSpecified = ((bool)(results[1]));
            schedeInviate = ((int)(results[2]));
            schedeInviateSpecified = ((bool)(results[3]));
            schede = ((risultatoRichiestaSchedeSchede)(results[4]));
            erroreQuick = ((QuadeMex.ErroreQuick)(results[5]));
            return ((int)(results[0]));
        }
        
        public void richiediSchedeAsync(string tipoScheda, string versione, string codiceAssistito, System.DateTime dataInizio, bool dataInizioSpecified, System.DateTime dataFine, bool dataFineSpecified) {
            if ((this.richiediSchedeOperationCompleted == null)) {
                this.richiediSchedeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrichiediSchedeOperationCompleted);
            }
            this.InvokeAsync("richiediSchede", new object[] {
                        tipoScheda,
                        versione,
                        codiceAssistito,
                        dataInizio,
                        dataInizioSpecified,
                        dataFine,
                        dataFineSpecified}, this.richiediSchedeOperationCompleted, null);
        }
        
        private void OnrichiediSchedeOperationCompleted(object arg) {
            if ((this.richiediSchedeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.richiediSchedeCompleted(this, new richiediSchedeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void richiediSchedeCompletedEventHandler(object sender, richiediSchedeCompletedEventArgs e);
}
