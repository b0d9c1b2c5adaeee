using UnityEngine;

/// <summary>
/// Tutorial popup with no behavior beyond the base open and close.
/// </summary>
public class PopupTutorial : Popup
{
}
