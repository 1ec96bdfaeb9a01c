/*
 * Describes a reel layout: the symbol at an index, that symbol's position, the reel size, and
 * handling of untyped messages.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

using aSlot;

public interface IReelLayout
{
	int GetSymbolAt(int index);

	UnityEngine.Vector2 GetSymbolPosition(int index);

	UnityEngine.Vector2 GetReelSize();

	/// <summary>
	/// Arguments come as an object array, so caller and implementer must agree on their order and
	/// types.
	/// </summary>
	void HandleMessage(object[] args);
}
