/*
 * Combinable flags for on, above and below a node; All sets all three.
 */
using System;

namespace TreNotes
{
	[Flags]
	internal enum NodeDropLinePositions 
	{
		None			= 0x0,
		OnNode		= 0x1,
		AboveNode	= 0x2,
		BelowNode	= 0x4,
		All 			= OnNode | AboveNode | BelowNode
	}
}
