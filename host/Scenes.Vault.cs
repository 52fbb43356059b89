// host/: the two vault levels.
using UnityEngine;

public static partial class Scenes
{
	static void Vault1() { }
	static void Vault2() { }
}
