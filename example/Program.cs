/*
 * Builds a three-element model and prints each element id as ReachableElementCollection walks it.
 * It then sets the four drop-geometry settings on a DropGeometry and prints each one back. The
 * using block disposes the DropGeometry once its settings have been read.
 */
using System;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using MstnMixedAssistant;

namespace Example
{
    /// <summary>
    /// Does what an add-in does with the library: walks a model, then sets up drop options.
    /// </summary>
    class Program
    {
        static void Main()
        {
            DgnModelRef model = new DgnModelRef();
            model.AddElement(101);
            model.AddElement(205);
            model.AddElement(7);
            // The walk follows the order of the AddElement calls, so the ids print as 101, 205, 7.
            foreach (Element element in new ReachableElementCollection(model))
                Console.WriteLine("element " + element.ElementId);

            using (DropGeometry dropGeometry = new DropGeometry())
            {
                // Options are combined with bitwise OR, so both flags are kept in one value.
                dropGeometry.SetOptions(DropGeometry.Options.OPTION_Text | DropGeometry.Options.OPTION_SharedCells);
                dropGeometry.SetDimensionOptions(DropGeometry.Dimensions.DIMENSION_Segments);
                dropGeometry.SetSharedCellOptions(DropGeometry.SharedCells.SHAREDCELL_NormalCell);
                dropGeometry.SetSolidsOptions(DropGeometry.Solids.SOLID_Wireframe);
                Console.WriteLine("options " + dropGeometry.GetOptions());
                Console.WriteLine("dimensions " + dropGeometry.GetDimensionOptions());
                Console.WriteLine("shared cells " + dropGeometry.GetSharedCellOptions());
                Console.WriteLine("solids " + dropGeometry.GetSolidsOptions());
            }
        }
    }
}
