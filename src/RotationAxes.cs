/// <summary>
/// Lists which mouse axes apply: both, X only or Y only.
/// </summary>
[System.Serializable]
public enum RotationAxes {
			MouseXAndY = 0,
			MouseX = 1,
			MouseY = 2
		}
