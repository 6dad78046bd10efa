/// <summary>
/// Callback run by PanelConfigOk's OK button.
/// </summary>
public delegate void ButtonOK();
