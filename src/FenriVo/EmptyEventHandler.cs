/*
 * Declares a parameterless void delegate type for event callbacks.
 */
namespace FenriVo
{
	public delegate void EmptyEventHandler();
}
