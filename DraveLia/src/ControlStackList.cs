/*
 * Moves child controls up inside their parent when earlier siblings are hidden or shrunk, and
 * shrinks a GroupBox parent to match. ControlStacks maps each parent to an ordered
 * ControlStackList of its children. Add and InsertAfter build that order. CaptureLayout must then
 * record each child's Top and Height and the parent's Height from the full layout. UpdateLayout is
 * called after visibility changes and recomputes positions from those recorded values rather than
 * from current ones, so it can run repeatedly without drift.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace DraveLia
{
    // Give the data logger viewer the ability to have controls under the GroupBox move up and down
    // so that the calculations box doesn't have significant dead space below it when 2 or 3 rows
    // of data are not displayed. The ControlStack allows the viewer to keep track of the original
    // position of controls relative to the GroupBox and then adjust the "Top" based on what is
    // displayed.  The ControlStackList keeps track of the original height of the GroupBox so that the
    // GroupBox can also be resized based on what is displayed.

    public class ControlStackList : List<ControlStack>
    {
        public bool firstUpdate = true;
        /// <summary>
        /// Parent's height as recorded by CaptureLayout; it is -1 until then, and UpdateLayout
        /// subtracts its offset from this value, so CaptureLayout has to run first.
        /// </summary>
        public int originalHeight = -1;
    }

    /// <summary>
    /// List order stands for top-to-bottom order: UpdateLayout shifts each child by the space freed
    /// by the children listed before it, so children must be added in the order they appear
    /// vertically.
    /// </summary>
    public class ControlStacks : Dictionary<Control, ControlStackList>
    {
        public void Add(Control parent, Control child, ControlStack.Options options = ControlStack.Options.None)
        {
            // The list for a parent is created with its first child, and adding the same child
            // twice gives it two entries.
            if (!this.ContainsKey(parent))
                base.Add(parent, new ControlStackList());
            base[parent].Add(new ControlStack(child, options));
        }

        public void InsertAfter(Control parent, Control afterThis, Control child)
        {
            // If afterThis is not in the list the child is never added, although an empty list may
            // still have been created for the parent.
            if (!this.ContainsKey(parent))
                base.Add(parent, new ControlStackList());
            for (int i=0; i<base[parent].Count; i++)
            {
                if (base[parent][i].control == afterThis)
                {
                    base[parent].Insert(i + 1, new ControlStack(child, ControlStack.Options.None));
                    return;
                }
            }
        }

        // CaptureLayout saves the original "Top" of each child control relative to the GroupBox
        // The "Top" will be modified as controls are made visible and invisible in UpdateLayout
        public void CaptureLayout()
        {
            // Run once after all children are registered and laid out in their fully shown form,
            // since these recorded values are the baseline every later UpdateLayout works from.
            foreach( KeyValuePair<Control, ControlStackList> pair in this)
            {
                pair.Value.originalHeight = pair.Key.Height;
                foreach(ControlStack cs in pair.Value)
                {
                    cs.originalTop = cs.control.Top;
                    cs.originalHeight = cs.control.Height;
                }
            }
        }

        public void UpdateLayout()
        {
            foreach (KeyValuePair<Control, ControlStackList> pair in this)
            {
                // Hidden parents are skipped entirely, so their children keep whatever Top they
                // last had.
                if (pair.Key.Visible)
                {
                    int parent_height = pair.Value.Count;
                    int height_diff = 0;
                    // height_diff accumulates how far the following children must move up.
                    // Example: children at original Tops 10, 40 and 70 with the middle one hidden.
                    // At i=0 the child is visible and unchanged, so the offset stays 0. At i=1 the
                    // hidden child adds 70-40=30. The last child then moves to 70-30=40, and a
                    // GroupBox of original height 100 becomes 70.
                    for (int i = 0; i < parent_height - 1; i++)
                    {
                        ControlStack cs = pair.Value[i];
                        // Copies the Top of the entry before it, so such an entry sits level with
                        // its predecessor and adds nothing to height_diff.
                        if( cs.options == ControlStack.Options.TrackPreviousControl)
                        {
                            // This child control needs to stay below the previous control.
                            cs.control.Top = pair.Value[i - 1].control.Top;
                        }
                        else if (cs.control.Visible)
                        {
                            cs.control.Top = cs.originalTop - height_diff;
                            // A visible child whose Height has dropped below its recorded height
                            // also frees space, by the difference.
                            height_diff += cs.originalHeight - cs.control.Height;
                        }
                        else
                        {
                            // The control is not visible. If the next control is visible, use it's height instead
                            ControlStack cs_next = pair.Value[i + 1];
                            // A hidden child frees the gap from its own original Top to the next
                            // child's original Top, which covers its height plus the spacing below
                            // it, whether or not the next child is visible.
                            height_diff += cs_next.originalTop - cs.originalTop;
                        }
                    }
                    if (parent_height > 1)
                    {
                        // The last child has no next entry to measure a gap against, so it is only
                        // moved. The height adjustment below applies only to a parent whose type
                        // is exactly GroupBox, not a subclass.
                        ControlStack cs = pair.Value[parent_height - 1];
                        // This is the last child and if it is visible it is assumed to be below the
                        // top of any invisible child controls, so adjust it's Top but don't increment height_diff
                        if (cs.control.Visible)
                            cs.control.Top = cs.originalTop - height_diff;
                    }

                    // If visible, it is the parent that is the GroupBox type, so adjust the height too so
                    // that the bottom of the GroupBox always aligns with the controls inside.
                    // You might think using AutoSize would accomplish this, and would work if the childs were
                    // added in top-left-to-bottom-right order, but in this case it doesn't work.
                    if (pair.Key.GetType() == typeof(GroupBox))
                        pair.Key.Height = pair.Value.originalHeight - height_diff;
                }
            }
        }
    }
}
