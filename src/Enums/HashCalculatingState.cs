/*
 * Names two states, Start and Stop; Start is zero, the default.
 */
namespace ElveRel.Enums
{
	public enum HashCalculatingState
	{
		Start,
		Stop
	}
}
