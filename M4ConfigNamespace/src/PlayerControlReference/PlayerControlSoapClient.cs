namespace M4ConfigNamespace.PlayerControlReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PlayerControlSoapClient : System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerControlReference.PlayerControlSoap> {
        
        private System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerControlReference.PlayerControlSoap>.BeginOperationDelegate onBeginStartTestModeDelegate;
        
        private System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerControlReference.PlayerControlSoap>.EndOperationDelegate onEndStartTestModeDelegate;
        
        private System.Threading.SendOrPostCallback onStartTestModeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerControlReference.PlayerControlSoap>.BeginOperationDelegate onBeginStopTestModeDelegate;
        
        private System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerControlReference.PlayerControlSoap>.EndOperationDelegate onEndStopTestModeDelegate;
        
        private System.Threading.SendOrPostCallback onStopTestModeCompletedDelegate;
        
        public PlayerControlSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StartTestModeCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StopTestModeCompleted;
        
        public int GetCurrentFrame(M4ConfigNamespace.PlayerControlReference.SignSelector sign) {
            M4ConfigNamespace.PlayerControlReference.GetCurrentFrameRequest inValue = new M4ConfigNamespace.PlayerControlReference.GetCurrentFrameRequest();
            inValue.Body = new M4ConfigNamespace.PlayerControlReference.GetCurrentFrameRequestBody();
            inValue.Body.sign = sign;
            M4ConfigNamespace.PlayerControlReference.GetCurrentFrameResponse retVal = base.Channel.GetCurrentFrame(inValue);
            return retVal.Body.GetCurrentFrameResult;
        }
        
        private System.IAsyncResult OnBeginStartTestMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerControlReference.SignSelector sign = ((M4ConfigNamespace.PlayerControlReference.SignSelector)(inValues[0]));
            string pattern = ((string)(inValues[1]));
            return base.Channel.BeginStartTestMode(sign, pattern, callback, asyncState);
        }
        
        private object[] OnEndStartTestMode(System.IAsyncResult result) {
            base.Channel.EndStartTestMode(result);
            return null;
        }
        
        private void OnStartTestModeCompleted(object state) {
            if ((this.StartTestModeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.StartTestModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void StartTestModeAsync(M4ConfigNamespace.PlayerControlReference.SignSelector sign, string pattern) {
            this.StartTestModeAsync(sign, pattern, null);
        }
        
        public void StartTestModeAsync(M4ConfigNamespace.PlayerControlReference.SignSelector sign, string pattern, object userState) {
            if ((this.onBeginStartTestModeDelegate == null)) {
                this.onBeginStartTestModeDelegate = new BeginOperationDelegate(this.OnBeginStartTestMode);
            }
            if ((this.onEndStartTestModeDelegate == null)) {
                this.onEndStartTestModeDelegate = new EndOperationDelegate(this.OnEndStartTestMode);
            }
            if ((this.onStartTestModeCompletedDelegate == null)) {
                this.onStartTestModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartTestModeCompleted);
            }
            base.InvokeAsync(this.onBeginStartTestModeDelegate, new object[] {
                        sign,
                        pattern}, this.onEndStartTestModeDelegate, this.onStartTestModeCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginStopTestMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerControlReference.SignSelector sign = ((M4ConfigNamespace.PlayerControlReference.SignSelector)(inValues[0]));
            return base.Channel.BeginStopTestMode(sign, callback, asyncState);
        }
        
        private object[] OnEndStopTestMode(System.IAsyncResult result) {
            base.Channel.EndStopTestMode(result);
            return null;
        }
        
        private void OnStopTestModeCompleted(object state) {
            if ((this.StopTestModeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.StopTestModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void StopTestModeAsync(M4ConfigNamespace.PlayerControlReference.SignSelector sign) {
            this.StopTestModeAsync(sign, null);
        }
        
        public void StopTestModeAsync(M4ConfigNamespace.PlayerControlReference.SignSelector sign, object userState) {
            if ((this.onBeginStopTestModeDelegate == null)) {
                this.onBeginStopTestModeDelegate = new BeginOperationDelegate(this.OnBeginStopTestMode);
            }
            if ((this.onEndStopTestModeDelegate == null)) {
                this.onEndStopTestModeDelegate = new EndOperationDelegate(this.OnEndStopTestMode);
            }
            if ((this.onStopTestModeCompletedDelegate == null)) {
                this.onStopTestModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStopTestModeCompleted);
            }
            base.InvokeAsync(this.onBeginStopTestModeDelegate, new object[] {
                        sign}, this.onEndStopTestModeDelegate, this.onStopTestModeCompletedDelegate, userState);
        }
    }
}
