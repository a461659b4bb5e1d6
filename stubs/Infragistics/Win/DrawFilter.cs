// Stand-in for the Infragistics controls: the draw filter of Infragistics.Win, through which a
// program draws over what a control paints. The tree calls its filter for every node it draws.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>The point in the drawing of an element at which the filter is called.</summary>
    public enum DrawPhase
    {
        /// <summary>The element's background is filled; its images and text are not drawn yet.</summary>
        BeforeDrawForeground,

        /// <summary>The element is drawn completely.</summary>
        AfterDrawElement
    }

    /// <summary>The element being drawn and the surface to draw on.</summary>
    public class UIElementDrawParams
    {
        internal UIElementDrawParams(Graphics graphics, Rectangle elementRect, object context)
        {
            Graphics = graphics;
            ElementRect = elementRect;
            Context = context;
        }

        public Graphics Graphics { get; }

        /// <summary>The element's rectangle in the control's client coordinates (for a tree node, its Bounds).</summary>
        public Rectangle ElementRect { get; }

        /// <summary>What the element shows: for a tree node, the UltraTreeNode.</summary>
        public object Context { get; }
    }

    /// <summary>Draws over the elements of a control whose DrawFilter it is.</summary>
    public interface IUIElementDrawFilter
    {
        void DrawElement(DrawPhase phase, UIElementDrawParams drawParams);
    }
}
