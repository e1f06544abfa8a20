namespace MiriRio.LedboardControlService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FontWidths", Namespace="http://LedPitboard.Services")]
    public enum FontWidths : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal16 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bold16 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wide16 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WideShade16 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal24 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bold24 = 5,
    }
}
