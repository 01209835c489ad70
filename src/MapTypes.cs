/*
 * Serializable list of four surface kinds: ice, dirt, pavement and water.
 */
using System;

[Serializable]
public enum MapTypes{
	Ice,
	Dirt,
	Pavement,
	Water
}
