using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace WinSoftware
{
    /// <summary>
    /// Layout engine that mirrors the horizontal position of child controls for right-to-left layouts.
    /// </summary>
    class RightToLeftLayout : LayoutEngine
    {
        private readonly Dictionary<Control, int> _controls = new Dictionary<Control, int>();
        /// <summary>
        /// Set only while Layout moves the children, so InitLayout does not record those mirrored
        /// positions as the left-to-right X.
        /// </summary>
        private bool _isLayouting;

        public override void InitLayout(object child, BoundsSpecified specified)
        {
            // Only controls whose X was explicitly set are recorded; Layout leaves unrecorded
            // controls where they are.
            if (!_isLayouting && child is Control && specified.HasFlag(BoundsSpecified.X))
            {
                var _control = (Control)child;
                // On Control initialization: set the Location (LTR)
                _controls[(Control)child] = _control.Location.X;
            }
        }

        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            var _container = container as Control;
            // Width of parent control
            var _parentWidth = _container.Size.Width;

            // Set new BoundX or BoundY when Layout changes -> Resize of the Form
            _isLayouting = true;
            foreach (Control _control in _container.Controls)
            {
                if (_control.Visible && _controls.ContainsKey(_control))
                {
                    var _controlLocation = _controls[_control];
                    // Mirrors against the recorded left-to-right X. With a parent width of 400, X
                    // 20 and width 100, the control goes to 400 - 20 - 100 = 280.
                    if (_container.RightToLeft == RightToLeft.Yes)
                        _control.Location = new Point(_parentWidth - _controlLocation - _control.Width, _control.Location.Y);
                    else
                        _control.Location = new Point(_controlLocation, _control.Location.Y);
                }
            }
            _isLayouting = false;

            // False: the parent does not need another layout pass.
            return false;
        }
    }
}
