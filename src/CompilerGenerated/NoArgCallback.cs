/*
 * Delegate type for a callback that takes no arguments and returns nothing.
 */
using System;

namespace CompilerGenerated
{
	[Serializable]
	internal delegate void NoArgCallback();
}
