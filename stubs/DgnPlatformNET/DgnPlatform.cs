// Stand-in for the CAD platform's native structs: a plain replacement that lets the library run
// without the platform. The layouts are this stand-in's own.

namespace Bentley.DgnPlatform
{
    /// <summary>
    /// The native drop options; the enum values are those of the managed DropGeometry.
    /// </summary>
    public struct DropGeometry
    {
        public enum Options
        {
            OPTION_None = 0,
            OPTION_Text = 1,
            OPTION_Dimensions = 2,
            OPTION_Mlines = 4,
            OPTION_Complex = 8,
            OPTION_LinearSegments = 16,
            OPTION_SharedCells = 32,
            OPTION_Solids = 64,
            OPTION_AppData = 128,
        }

        public enum Dimensions
        {
            DIMENSION_Geometry = 0,
            DIMENSION_Segments = 1,
        }

        public enum SharedCells
        {
            SHAREDCELL_Geometry = 0,
            SHAREDCELL_NormalCell = 1,
            SHAREDCELL_NormalCellOneLevel = 2,
        }

        public enum Solids
        {
            SOLID_Surfaces = 0,
            SOLID_Wireframe = 1,
        }

        public Options m_options;
        public Dimensions m_dimensions;
        public SharedCells m_sharedCells;
        public Solids m_solids;
    }

    /// <summary>
    /// One element of a model, linked to the next one in the model's order.
    /// </summary>
    public unsafe struct ElementRef
    {
        public long m_elementId;
        public ElementRef* m_next;
    }

    /// <summary>
    /// A model: its elements as a linked list, in the order they were added.
    /// </summary>
    public unsafe struct DgnModelRef
    {
        public ElementRef* m_first;
        public ElementRef* m_last;
    }

    /// <summary>
    /// The elements reachable from one model.
    /// </summary>
    public unsafe struct ReachableElementCollection
    {
        public DgnModelRef* m_modelRef;
    }

    /// <summary>
    /// A handle on one element.
    /// </summary>
    public unsafe struct EditElementHandle
    {
        public ElementRef* m_elementRef;
    }
}
