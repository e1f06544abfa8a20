namespace MiriRio.LedboardControlService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://LedPitboard.Services", ConfigurationName="LedboardControlService.ILedboardControl")]
    public interface ILedboardControl {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/GetLedboard", ReplyAction="http://LedPitboard.Services/ILedboardControl/GetLedboardResponse")]
        GetLedboardResponse GetLedboard(GetLedboardRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/Display", ReplyAction="http://LedPitboard.Services/ILedboardControl/DisplayResponse")]
        DisplayResponse Display(DisplayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/MoveIn", ReplyAction="http://LedPitboard.Services/ILedboardControl/MoveInResponse")]
        bool MoveIn();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/MoveOut", ReplyAction="http://LedPitboard.Services/ILedboardControl/MoveOutResponse")]
        bool MoveOut();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/MoveInAsync", ReplyAction="http://LedPitboard.Services/ILedboardControl/MoveInAsyncResponse")]
        bool MoveInAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/MoveOutAsync", ReplyAction="http://LedPitboard.Services/ILedboardControl/MoveOutAsyncResponse")]
        bool MoveOutAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/ClearDisplay", ReplyAction="http://LedPitboard.Services/ILedboardControl/ClearDisplayResponse")]
        bool ClearDisplay();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/AdjustBrightness", ReplyAction="http://LedPitboard.Services/ILedboardControl/AdjustBrightnessResponse")]
        bool AdjustBrightness(float brightness);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/GetGeometry", ReplyAction="http://LedPitboard.Services/ILedboardControl/GetGeometryResponse")]
        GetGeometryResponse GetGeometry(GetGeometryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/SaveGeometry", ReplyAction="http://LedPitboard.Services/ILedboardControl/SaveGeometryResponse")]
        SaveGeometryResponse SaveGeometry(SaveGeometryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/GetCommunicationSettings", ReplyAction="http://LedPitboard.Services/ILedboardControl/GetCommunicationSettingsResponse")]
        GetCommunicationSettingsResponse GetCommunicationSettings(GetCommunicationSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://LedPitboard.Services/ILedboardControl/SaveCommunicationSettings", ReplyAction="http://LedPitboard.Services/ILedboardControl/SaveCommunicationSettingsResponse")]
        SaveCommunicationSettingsResponse SaveCommunicationSettings(SaveCommunicationSettingsRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LedColors", Namespace="http://LedPitboard.Services")]
    public enum LedColors : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Red = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yellow = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Green = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blue = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LineHeights", Namespace="http://LedPitboard.Services")]
    public enum LineHeights : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Height16 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Height24 = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LineLayouts", Namespace="http://LedPitboard.Services")]
    public enum LineLayouts : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThreeLines = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThreeLinesAndHalf = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FourLines = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransportTypes", Namespace="http://LedPitboard.Services")]
    public enum TransportTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Serial = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ethernet = 1,
    }
}
