/*
 * An Ajax endpoint that saves a route built from only its ID and name, so every other field
 * reaches UpdateRoute at its default value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusRouteEditUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusRouteEditUI));
        }
        [AjaxMethod]
        public Boolean EditRoute(int id, string name)
        {
            // On success editRoute reloads the shared route cache.
            return new ProcessingROUTEClass().editRoute(new BusRouteDTO(id, name));
        }
    }
}
