using System;
using UnityEngine;

/// <summary>
/// UI界面参数
/// </summary>
public class UIParameterInfo
{
    /// <summary>
    /// Carries one integer button command, compared against the AppConfig button constants.
    /// </summary>
    public UIParameterInfo()
    {

    }

    /// <summary>
    /// 按钮指令
    /// </summary>
    public Int32 ButtonCMD { get; set; }
}
