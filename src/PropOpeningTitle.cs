using UnityEngine;

/// <summary>
/// Opening title: hidden at start and raised when appear is set, as PropAppear does.
/// </summary>
public class PropOpeningTitle : PropAppear {
}
