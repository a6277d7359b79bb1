namespace Quick_Diabete_2.PriviRo {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class richiediSchedeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal richiediSchedeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int schedeTrovate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool schedeTrovateSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public int schedeInviate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        public bool schedeInviateSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public risultatoRichiestaSchedeSchede schede {
            get {
                this.RaiseExceptionIfNecessary();
                return ((risultatoRichiestaSchedeSchede)(this.results[4]));
            }
        }
        
        public QuadeMex.ErroreQuick erroreQuick {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QuadeMex.ErroreQuick)(this.results[5]));
            }
        }
    }
}
