/*
 * Builds an in-memory list of sample orders and binds it to the Syncfusion grid on every page
 * load, postbacks included. Orders is a serializable row type with public properties.
 * BindDataSource fills the page's list field and then hands it to OrdersGrid, so the list must be
 * complete before DataBind runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.JavaScript;
using Syncfusion.JavaScript.Web;

namespace ASPGridVS2010
{
    public class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// A field of the page instance; ASP.NET creates a new page object for each request, so the
        /// list starts empty each time.
        /// </summary>
        List<Orders> order = new List<Orders>();
        protected Syncfusion.JavaScript.Web.Grid OrdersGrid;
        protected void Page_Load(object sender, EventArgs e)
        {
            // No IsPostBack check surrounds this call, so the list is rebuilt and rebound on every
            // request.
            BindDataSource();
        }

        /// <summary>
        /// Marked Serializable so instances can go through .NET serialization. The parameterless
        /// constructor leaves long and double fields at 0 and strings at null.
        /// </summary>
        [Serializable]
        public class Orders
        {
            public Orders()
            {

            }
            /// <summary>
            /// Each argument is stored unchanged. Total is taken as given and is not computed from
            /// Cost and Freight, so callers must keep them consistent.
            /// </summary>
            public Orders(long OrderId, string CustomerId, string status, double Freight, double cost, double average, double total)
            {
                this.OrderID = OrderId;
                this.CustomerID = CustomerId;
                this.Status = status;
                this.Freight = Freight;
                this.Cost = cost;
                this.Average = average;
                this.Total = total;
            }
            /// <summary>
            /// Backing fields for the properties below. The setters store values with no checks, so
            /// negative or null values are kept as given.
            /// </summary>
            private long _orderID;
            private string _customerID;
            private string _status;
            private double _cost;
            private double _freight;
            private double _average;
            private double _total;
            /// <summary>
            /// Order Id
            /// </summary>
            public long OrderID
            {
                get
                {
                    return _orderID;
                }
                set
                {
                    _orderID = value;
                }
            }
            /// <summary>
            /// Customer ID
            /// </summary>
            public string CustomerID
            {
                get
                {
                    return _customerID;
                }
                set
                {
                    _customerID = value;
                }
            }
            /// <summary>
            /// Status
            /// </summary>
            public string Status
            {
                get
                {
                    return _status;
                }
                set
                {
                    _status = value;
                }
            }
            /// <summary>
            /// Freight 
            /// </summary>
            public double Freight
            {
                get { return _freight; }
                set
                {
                    _freight = value;
                }
            }
            /// <summary>
            /// Cost
            /// </summary>
            public double Cost
            {
                get { return _cost; }
                set
                {
                    _cost = value;
                }
            }
            /// <summary>
            /// Average
            /// </summary>
            public double Average
            {
                get { return _average; }
                set
                {
                    _average = value;
                }
            }
            /// <summary>
            /// Total
            /// </summary>
            public double Total
            {
                get { return _total; }
                set
                {
                    _total = value;
                }
            }
        }

        /// <summary>
        /// Nine passes add six orders each, so 54 rows in all. OrderIDs start at 10001. j rises by
        /// 6 per pass, as 6 IDs are used, so each order has its own ID (10001 to 10054).
        /// </summary>
        private void BindDataSource()
        {
            // Starting at 10000 means the first ID, j + 1, is 10001.
            int j = 10000;
            // i runs from 1 to 9, which gives the nine passes, and multiplies each customer's
            // freight rate.
            for (int i = 1; i < 10; i++)
            {

                // Freight grows with i. Total is cost plus the order's own freight; for example,
                // i=2 gives ANATR freight 6.6 and total 2006.6.
                order.Add(new Orders(j + 1, "ALFKI", "open", 2.3 * i, 1000, 166, 1000 + 2.3 * i));
                order.Add(new Orders(j + 2, "ANATR", "close", 3.3 * i, 2000, 333, 2000 + 3.3 * i));
                order.Add(new Orders(j + 3, "ANTON", "open", 4.3 * i, 3000, 500, 3000 + 4.3 * i));
                order.Add(new Orders(j + 4, "BLONP", "open", 5.3 * i, 4000, 666, 4000 + 5.3 * i));
                order.Add(new Orders(j + 5, "BOLID", "open", 6.3 * i, 5000, 833, 5000 + 6.3 * i));
                // On the last pass (i = 9, j = 10048), this row gets ID 10054, freight about 65.7
                // and total about 6065.7, give or take double rounding.
                order.Add(new Orders(j + 6, "TARTS", "close", 7.3 * i, 6000, 1000, 6000 + 7.3 * i));
                
                // Without this step, later passes would reuse IDs 10001 to 10006.
                j = j + 6;
            }
            // The grid is given the list object itself, after all 54 rows are added.
            OrdersGrid.DataSource = order;
            // DataBind must follow the DataSource assignment, or the grid would show no rows from
            // it.
            OrdersGrid.DataBind();
        }

    }
}
