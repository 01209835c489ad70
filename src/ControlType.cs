/*
 * Serializable choice between two input modes: touch screen or tilt.
 */
using System;

[Serializable]
public enum ControlType{
	TouchScreen,
	Tilt
}
