/*
 * Scene names; Portada is 0, and Nivel_1 to Nivel_15 are 1 to 15.
 */
using UnityEngine;
public enum Scenes{
	Portada,
	Nivel_1,
	Nivel_2,
	Nivel_3,
	Nivel_4,
	Nivel_5,
	Nivel_6,
	Nivel_7,
	Nivel_8,
	Nivel_9,
	Nivel_10,
	Nivel_11,
	Nivel_12,
	Nivel_13,
	Nivel_14,
	Nivel_15,
	Bonus,
	Ayuda
}
