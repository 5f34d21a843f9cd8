namespace ObvoVio.BRILEROUpdate {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.81.0")]
    public delegate void GetNewCompareTwoMapVerCompletedEventHandler(object sender, GetNewCompareTwoMapVerCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.81.0")]
    public delegate void GetB2COfOrderStateForOrderIdCompletedEventHandler(object sender, GetB2COfOrderStateForOrderIdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.81.0")]
    public delegate void GetActiveCodeForCheckDateCompletedEventHandler(object sender, GetActiveCodeForCheckDateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.81.0")]
    public delegate void CheckVerInfoCompletedEventHandler(object sender, CheckVerInfoCompletedEventArgs e);
}
