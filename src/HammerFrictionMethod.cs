/*
 * Friction formulas, with Darcy-Weisbach as 0 and Hazen-Williams as 1.
 */
namespace Syrofen.Calculations.Hammer
{
	public enum HammerFrictionMethod
	{
		DarcyWeisbach = 0,
		HazenWilliams = 1
	}
}
