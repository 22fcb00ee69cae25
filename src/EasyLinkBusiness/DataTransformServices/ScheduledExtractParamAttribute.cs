using System;
using System.Diagnostics;

namespace EasyLinkBusiness.DataTransformServices
{
  public sealed class ScheduledExtractParamAttribute : Attribute
  {
    public enum ControlTypes
    {
      MultiSelect = 1,
      DropDownList = 2,
      DateRangePicker = 3,
      IsBoolean = 4,
      TextBox = 5
    }

    #region Private Members
    //Private members
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _ControlName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ControlTypes _ControlType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _Source;
    #endregion//Private Members

    #region Public Members
    //Public properties
    public string ControlName
    {
      get { return _ControlName; }
      set { _ControlName = value; }
    }

    public ControlTypes ControlType
    {
      get { return _ControlType; }
      set { _ControlType = value; }
    }

    public string Source
    {
      get { return _Source; }
      set { _Source = value; }
    }
    #endregion //Public Members

    public ScheduledExtractParamAttribute(string controlName, ControlTypes controlType) // Constructor
    {
      //Set the properties
      ControlName = controlName;
      ControlType = controlType;
      Source = null;
    }

    public ScheduledExtractParamAttribute(string controlName, ControlTypes controlType, string controlSource) // Constructor
    {
      //Set the properties
      ControlName = controlName;
      ControlType = controlType;
      Source = controlSource;
    }
  }
}
