namespace WindowsApplicationMain.ServiceUser {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ChangeUserIDCompletedEventHandler(object sender, ChangeUserIDCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ExistNewVersionCompletedEventHandler(object sender, ExistNewVersionCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void FeedBackupErrorMessageCompletedEventHandler(object sender, FeedBackupErrorMessageCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetBoolSystemParameterCompletedEventHandler(object sender, GetBoolSystemParameterCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetIntSystemParameterCompletedEventHandler(object sender, GetIntSystemParameterCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetServerDatetimeCompletedEventHandler(object sender, GetServerDatetimeCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetStaffPermissionListCompletedEventHandler(object sender, GetStaffPermissionListCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetStringSystemParameterCompletedEventHandler(object sender, GetStringSystemParameterCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetSystemParametersListCompletedEventHandler(object sender, GetSystemParametersListCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetUpdateFileListCompletedEventHandler(object sender, GetUpdateFileListCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void NewUserCompletedEventHandler(object sender, NewUserCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveSystemParameterCompletedEventHandler(object sender, SaveSystemParameterCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateUserIPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserIDExistCompletedEventHandler(object sender, UserIDExistCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLogin2006CompletedEventHandler(object sender, UserLogin2006CompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLogin2007CompletedEventHandler(object sender, UserLogin2007CompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLogin2008CompletedEventHandler(object sender, UserLogin2008CompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLogin2008_2CompletedEventHandler(object sender, UserLogin2008_2CompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLoginCompletedEventHandler(object sender, UserLoginCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UserLogoutCompletedEventHandler(object sender, UserLogoutCompletedEventArgs e);
}

namespace WindowsApplicationMain.Temp {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void CreateStructureCompletedEventHandler(object sender, CreateStructureCompletedEventArgs e);
}
