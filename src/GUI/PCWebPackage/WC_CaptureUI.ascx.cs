/*
 * A user control that declares only the img element field and has an empty Page_Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.PCWebPackage
{
    public class WC_CaptureUI : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl img;
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
