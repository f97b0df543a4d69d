namespace Syrofen.Calculations.Hammer
{
	/// <summary>
	/// Contains the possible friction coefficients units for a <see cref="HammerConduit"/>.
	/// </summary>
	public enum HammerFrictionCoeffUnit
	{
		/// <summary>
		/// Values start at 1, so 0 is not a valid unit.
		/// </summary>
		HazenWilliams_C = 1,
		DarcyWeisbach_F = 2
	}
}
