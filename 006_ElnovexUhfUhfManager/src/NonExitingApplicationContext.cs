/*
 * Application context whose main form can close without ending the message loop, because the base
 * handler that exits the thread on that event is replaced with an empty one.
 */
using System;
using System.Windows.Forms;
using SyriLin;

namespace Elnovex.Uhf.UhfManager
{
    class NonExitingApplicationContext : ApplicationContext
    {
        public NonExitingApplicationContext() : base()
        {
        }

        public NonExitingApplicationContext(Form mainForm) : base(mainForm)
        {
        }

        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            // do nothing
        }
    }
}
