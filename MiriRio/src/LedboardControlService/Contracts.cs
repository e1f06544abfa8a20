// The message and data contracts of the LED board service that Reference.cs and
// ServiceContract.cs use, in the same generated style.
namespace MiriRio.LedboardControlService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLedboardRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLedboard", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetLedboardRequestBody Body;
        
        public GetLedboardRequest() {
        }
        
        public GetLedboardRequest(MiriRio.LedboardControlService.GetLedboardRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetLedboardRequestBody {
        
        public GetLedboardRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLedboardResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLedboardResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetLedboardResponseBody Body;
        
        public GetLedboardResponse() {
        }
        
        public GetLedboardResponse(MiriRio.LedboardControlService.GetLedboardResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetLedboardResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.Ledboard GetLedboardResult;
        
        public GetLedboardResponseBody() {
        }
        
        public GetLedboardResponseBody(MiriRio.LedboardControlService.Ledboard GetLedboardResult) {
            this.GetLedboardResult = GetLedboardResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DisplayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Display", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.DisplayRequestBody Body;
        
        public DisplayRequest() {
        }
        
        public DisplayRequest(MiriRio.LedboardControlService.DisplayRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class DisplayRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.Ledboard ledboard;
        
        public DisplayRequestBody() {
        }
        
        public DisplayRequestBody(MiriRio.LedboardControlService.Ledboard ledboard) {
            this.ledboard = ledboard;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DisplayResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DisplayResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.DisplayResponseBody Body;
        
        public DisplayResponse() {
        }
        
        public DisplayResponse(MiriRio.LedboardControlService.DisplayResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class DisplayResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public bool DisplayResult;
        
        public DisplayResponseBody() {
        }
        
        public DisplayResponseBody(bool DisplayResult) {
            this.DisplayResult = DisplayResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetGeometryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGeometry", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetGeometryRequestBody Body;
        
        public GetGeometryRequest() {
        }
        
        public GetGeometryRequest(MiriRio.LedboardControlService.GetGeometryRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetGeometryRequestBody {
        
        public GetGeometryRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetGeometryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGeometryResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.GetGeometryResponseBody Body;
        
        public GetGeometryResponse() {
        }
        
        public GetGeometryResponse(MiriRio.LedboardControlService.GetGeometryResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetGeometryResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.LedboardGeometry GetGeometryResult;
        
        public GetGeometryResponseBody() {
        }
        
        public GetGeometryResponseBody(MiriRio.LedboardControlService.LedboardGeometry GetGeometryResult) {
            this.GetGeometryResult = GetGeometryResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveGeometryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveGeometry", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.SaveGeometryRequestBody Body;
        
        public SaveGeometryRequest() {
        }
        
        public SaveGeometryRequest(MiriRio.LedboardControlService.SaveGeometryRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class SaveGeometryRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.LedboardGeometry geometry;
        
        public SaveGeometryRequestBody() {
        }
        
        public SaveGeometryRequestBody(MiriRio.LedboardControlService.LedboardGeometry geometry) {
            this.geometry = geometry;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveGeometryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveGeometryResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.SaveGeometryResponseBody Body;
        
        public SaveGeometryResponse() {
        }
        
        public SaveGeometryResponse(MiriRio.LedboardControlService.SaveGeometryResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class SaveGeometryResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public bool SaveGeometryResult;
        
        public SaveGeometryResponseBody() {
        }
        
        public SaveGeometryResponseBody(bool SaveGeometryResult) {
            this.SaveGeometryResult = SaveGeometryResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class GetCommunicationSettingsRequestBody {
        
        public GetCommunicationSettingsRequestBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class SaveCommunicationSettingsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiriRio.LedboardControlService.LedboardCommunicationSettings commSettings;
        
        public SaveCommunicationSettingsRequestBody() {
        }
        
        public SaveCommunicationSettingsRequestBody(MiriRio.LedboardControlService.LedboardCommunicationSettings commSettings) {
            this.commSettings = commSettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveCommunicationSettingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveCommunicationSettingsResponse", Namespace="http://LedPitboard.Services", Order=0)]
        public MiriRio.LedboardControlService.SaveCommunicationSettingsResponseBody Body;
        
        public SaveCommunicationSettingsResponse() {
        }
        
        public SaveCommunicationSettingsResponse(MiriRio.LedboardControlService.SaveCommunicationSettingsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://LedPitboard.Services")]
    public class SaveCommunicationSettingsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public bool SaveCommunicationSettingsResult;
        
        public SaveCommunicationSettingsResponseBody() {
        }
        
        public SaveCommunicationSettingsResponseBody(bool SaveCommunicationSettingsResult) {
            this.SaveCommunicationSettingsResult = SaveCommunicationSettingsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ledboard", Namespace="http://LedPitboard.Services")]
    public partial class Ledboard : object {
        
        /// <summary>The colour of the four rows.</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MiriRio.LedboardControlService.LedColors Color;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Row1;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Row2;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Row3;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Row4;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LedboardGeometry", Namespace="http://LedPitboard.Services")]
    public partial class LedboardGeometry : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LedboardCommunicationSettings", Namespace="http://LedPitboard.Services")]
    public partial class LedboardCommunicationSettings : object {
    }
}
