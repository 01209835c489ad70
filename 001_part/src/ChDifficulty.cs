using System;

/// <summary>
/// The order sets each value's number, so appending keeps stored values valid.
/// </summary>
[Serializable]
public enum ChDifficulty{
	Easy, 
	Medium,
	Hard
}
