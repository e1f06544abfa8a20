namespace MiriRio.LedboardControlService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCommunicationSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCommunicationSettings", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetCommunicationSettingsRequestBody Body;
        
        public GetCommunicationSettingsRequest() {
        }
        
        public GetCommunicationSettingsRequest(MiriRio.LedboardControlService.GetCommunicationSettingsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCommunicationSettingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCommunicationSettingsResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetCommunicationSettingsResponseBody Body;
        
        public GetCommunicationSettingsResponse() {
        }
        
        public GetCommunicationSettingsResponse(MiriRio.LedboardControlService.GetCommunicationSettingsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetCommunicationSettingsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.LedboardCommunicationSettings GetCommunicationSettingsResult;
        
        public GetCommunicationSettingsResponseBody() {
        }
        
        public GetCommunicationSettingsResponseBody(MiriRio.LedboardControlService.LedboardCommunicationSettings GetCommunicationSettingsResult) {
            this.GetCommunicationSettingsResult = GetCommunicationSettingsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveCommunicationSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveCommunicationSettings", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.SaveCommunicationSettingsRequestBody Body;
        
        public SaveCommunicationSettingsRequest() {
        }
        
        public SaveCommunicationSettingsRequest(MiriRio.LedboardControlService.SaveCommunicationSettingsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LedboardControlClient : System.ServiceModel.ClientBase<MiriRio.LedboardControlService.ILedboardControl>, MiriRio.LedboardControlService.ILedboardControl {
        
        public LedboardControlClient() {
        }
        
        public LedboardControlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LedboardControlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LedboardControlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LedboardControlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.GetLedboardResponse MiriRio.LedboardControlService.ILedboardControl.GetLedboard(MiriRio.LedboardControlService.GetLedboardRequest request) {
            return base.Channel.GetLedboard(request);
        }
        
        public Ledboard GetLedboard() {
            MiriRio.LedboardControlService.GetLedboardRequest inValue = new MiriRio.LedboardControlService.GetLedboardRequest();
            inValue.Body = new MiriRio.LedboardControlService.GetLedboardRequestBody();
            MiriRio.LedboardControlService.GetLedboardResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).GetLedboard(inValue);
            return retVal.Body.GetLedboardResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.DisplayResponse MiriRio.LedboardControlService.ILedboardControl.Display(MiriRio.LedboardControlService.DisplayRequest request) {
            return base.Channel.Display(request);
        }
        
        public bool Display(Ledboard ledboard) {
            MiriRio.LedboardControlService.DisplayRequest inValue = new MiriRio.LedboardControlService.DisplayRequest();
            inValue.Body = new MiriRio.LedboardControlService.DisplayRequestBody();
            inValue.Body.ledboard = ledboard;
            MiriRio.LedboardControlService.DisplayResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).Display(inValue);
            return retVal.Body.DisplayResult;
        }
        
        public bool MoveIn() {
            return base.Channel.MoveIn();
        }
        
        public bool MoveOut() {
            return base.Channel.MoveOut();
        }
        
        public bool MoveInAsync() {
            return base.Channel.MoveInAsync();
        }
        
        public bool MoveOutAsync() {
            return base.Channel.MoveOutAsync();
        }
        
        public bool ClearDisplay() {
            return base.Channel.ClearDisplay();
        }
        
        public bool AdjustBrightness(float brightness) {
            return base.Channel.AdjustBrightness(brightness);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.GetGeometryResponse MiriRio.LedboardControlService.ILedboardControl.GetGeometry(MiriRio.LedboardControlService.GetGeometryRequest request) {
            return base.Channel.GetGeometry(request);
        }
        
        public LedboardGeometry GetGeometry() {
            MiriRio.LedboardControlService.GetGeometryRequest inValue = new MiriRio.LedboardControlService.GetGeometryRequest();
            inValue.Body = new MiriRio.LedboardControlService.GetGeometryRequestBody();
            MiriRio.LedboardControlService.GetGeometryResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).GetGeometry(inValue);
            return retVal.Body.GetGeometryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.SaveGeometryResponse MiriRio.LedboardControlService.ILedboardControl.SaveGeometry(MiriRio.LedboardControlService.SaveGeometryRequest request) {
            return base.Channel.SaveGeometry(request);
        }
        
        public bool SaveGeometry(LedboardGeometry geometry) {
            MiriRio.LedboardControlService.SaveGeometryRequest inValue = new MiriRio.LedboardControlService.SaveGeometryRequest();
            inValue.Body = new MiriRio.LedboardControlService.SaveGeometryRequestBody();
            inValue.Body.geometry = geometry;
            MiriRio.LedboardControlService.SaveGeometryResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).SaveGeometry(inValue);
            return retVal.Body.SaveGeometryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.GetCommunicationSettingsResponse MiriRio.LedboardControlService.ILedboardControl.GetCommunicationSettings(MiriRio.LedboardControlService.GetCommunicationSettingsRequest request) {
            return base.Channel.GetCommunicationSettings(request);
        }
        
        public LedboardCommunicationSettings GetCommunicationSettings() {
            MiriRio.LedboardControlService.GetCommunicationSettingsRequest inValue = new MiriRio.LedboardControlService.GetCommunicationSettingsRequest();
            inValue.Body = new MiriRio.LedboardControlService.GetCommunicationSettingsRequestBody();
            MiriRio.LedboardControlService.GetCommunicationSettingsResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).GetCommunicationSettings(inValue);
            return retVal.Body.GetCommunicationSettingsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MiriRio.LedboardControlService.SaveCommunicationSettingsResponse MiriRio.LedboardControlService.ILedboardControl.SaveCommunicationSettings(MiriRio.LedboardControlService.SaveCommunicationSettingsRequest request) {
            return base.Channel.SaveCommunicationSettings(request);
        }
        
        public bool SaveCommunicationSettings(LedboardCommunicationSettings commSettings) {
            MiriRio.LedboardControlService.SaveCommunicationSettingsRequest inValue = new MiriRio.LedboardControlService.SaveCommunicationSettingsRequest();
            inValue.Body = new MiriRio.LedboardControlService.SaveCommunicationSettingsRequestBody();
            inValue.Body.commSettings = commSettings;
            MiriRio.LedboardControlService.SaveCommunicationSettingsResponse retVal = ((MiriRio.LedboardControlService.ILedboardControl)(this)).SaveCommunicationSettings(inValue);
            return retVal.Body.SaveCommunicationSettingsResult;
        }
    }
}
