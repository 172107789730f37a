// Stand-in for the grid control's vendor library, which no registry serves: System.Web's GridView
// renders the data source as an HTML table, a column per public property of the rows.
namespace Syncfusion.JavaScript.Web
{
    public class Grid : System.Web.UI.WebControls.GridView
    {
    }
}
