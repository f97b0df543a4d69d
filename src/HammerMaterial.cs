/*
 * Pipe materials with explicit values from 0 to 22, where 0 means Undefined. Because every value
 * is fixed explicitly, a stored integer keeps its meaning only while this numbering stays
 * unchanged.
 */
namespace Syrofen.Calculations.Hammer
{
    public enum HammerMaterial
    {
		Undefined = 0,
        Aluminum = 1,
        AluminumStructuralPlate32inCR = 2,
        AluminumStructuralPlate32inCRHistoric = 3,
        AsbestosCement = 4,
        AsphaltedCastIron = 5,
        BestConcrete = 6,
        BrickInMortar = 7,
        BrickSewer = 8,
        CastIron = 9,
        Concrete = 10,
        Concrete_CentrificallySpun = 11,
        ConcreteSteelForms = 12,
        ConcreteWoodForms = 13,
        Copper = 14,
        DuctileIron = 15,
        GalvanizedIron = 16,
        Glass = 17,
        PVC = 18,
        RivitedSteelRough = 19,
        RivitedSteelSmooth = 20,
        Steel = 21,
        WoodStave = 22
    }
}
