using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// An IRenderer performs all custom drawing for a virtual ObjectListView. A common
    /// task for a custom renderer is to call the BaseRenderer.HitTest() method to work
    /// out what is being targetted with the current click, or to use its helper methods
    /// e.g. DrawText() to respect the listview's current formatting rules.
    /// 
    /// Virtual lists are severely owner drawn and it is possible to do extraordinary
    /// things with them, but it does mean that you do a lot of graphics programming.
    /// Creating a (good looking) custom appearance can be very hard work.
    /// </summary>
    [ToolboxItem(false), Browsable(true)]
    public class AbstractRenderer : Component, IRenderer
    {
        #region IRenderer members

        /// <summary>
        /// Render the whole item within an otherwise owner drawn virtual list.
        /// This is only called for virtual lists that are not in Details view. Detail
        /// view uses RenderSubItem() to render each individual cell.
        /// </summary>
        /// <param name="e">The event</param>
        /// <param name="g">A Graphics for rendering</param>
        /// <param name="itemBounds">The bounds of the item</param>
        /// <param name="rowObject">The model object to be displayed</param>
        /// <returns>bool to indicate that the event as been handled and does not need further processing</returns>
        public virtual bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, Object rowObject)
        {
            // The default returns true, so no further drawing happens for the item unless a
            // subclass overrides this.
            return true;
        }

        /// <summary>
        /// Render one cell within an owner drawn virtual list.
        /// </summary>
        /// <param name="e">The event</param>
        /// <param name="g">A Graphics for rendering</param>
        /// <param name="cellBounds">The bounds of the cell to be rendered</param>
        /// <param name="rowObject">The model object to be displayed</param>
        /// <returns>bool to indicate that the event as been handled and does not need further processing</returns>
        public virtual bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, Object rowObject)
        {
            // Returning false leaves the cell to be drawn by the default drawing code.
            return false;
        }

        /// <summary>
        /// Perform a hit test for the given cell at the given location.
        /// </summary>
        /// <param name="hti"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public virtual void HitTest(OlvListViewHitTestInfo hti, int x, int y) {
        }

        /// <summary>
        /// Get the rectangle that should be used while editing the given cell
        /// </summary>
        /// <param name="g">A Graphics for rendering</param>
        /// <param name="cellBounds">The bounds of the cell to be rendered</param>
        /// <param name="item">The row model object to be displayed</param>
        /// <param name="subItemIndex">Which cell is to be edited</param>
        /// <returns>The rectangle that will be used for the cell editing. It must be equal or smaller than the given cellBounds</returns>
        public virtual Rectangle GetEditRectangle(Graphics g, Rectangle cellBounds, OLVListItem item, int subItemIndex)
        {
            // Edit bounds default to the full cell; overrides must return a rectangle no larger
            // than cellBounds.
            return cellBounds;
        }

        #endregion

        
    }

    /// <summary>
    /// Adapts a RenderDelegate to the IRenderer interface so that delegate-based rendering can be
    /// used where a renderer object is expected.
    /// </summary>
    [ToolboxItem(false)]
    class Version1Renderer : AbstractRenderer
    {
        /// <summary>
        /// May be null; RenderSubItem then uses the base behaviour.
        /// </summary>
        public RenderDelegate RenderDelegate;

        public Version1Renderer(RenderDelegate renderDelegate)
        {
            this.RenderDelegate = renderDelegate;
        }

        public override bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, Object rowObject)
        {
            // When a delegate is set, its result decides whether the cell counts as handled.
            if (this.RenderDelegate != null)
                return this.RenderDelegate(e, g, cellBounds, rowObject);
            
            // With no delegate this returns false, so the cell is drawn by default.
            return base.RenderSubItem(e, g, cellBounds, rowObject);
        }
    }
}
