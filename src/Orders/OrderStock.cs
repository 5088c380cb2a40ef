using MySql.Data.MySqlClient;
using System;
using System.Collections;

using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Builds the order's stock to order. The balance creates it for a saved order and then reads
    /// the rows back by order_id, so the constructor does the work: every saved job (id &gt; 0)
    /// without a live Order_Stock row gets one, priced from the job's stock at cost (rands_brick
    /// for the quantity plus wastage) and placed on the stock's supplier. Nothing is ordered yet
    /// (ordered = 0); jobs whose stock is no longer in the cache are skipped.
    /// </summary>
    class OrderStock
    {
        public OrderStock(OrderWindow owner, ArrayList jobs, Jobcard order)
        {
            foreach (Jobs j in jobs)
            {
                if (j.id == 0)
                {
                    continue;
                }
                if (RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = @job AND deleted = 'no'", new MySqlParameter("@job", j.id)).Count > 0)
                {
                    continue;
                }
                StockWrapper sw = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[j.stock];
                if (sw == null)
                {
                    continue;
                }
                Stock stock = sw.stock;

                Order_Stock os = new Order_Stock();
                os.deleted = "no";
                os.order_id = order.id;
                os.jobs = order.id.ToString();
                os.job_id = j.id;
                os.stock_id = stock.id;
                os.stockName = j.stock_code;
                os.quantity = j.quantity + j.wastage_quantity;
                os.stock_price = stock.rands_brick;
                os.price = stock.rands_brick * os.quantity;
                os.bought_price = os.price;
                os.is_rubble = stock.rubble;
                if (stock.rubble == 1)
                {
                    // Rubble rows are costed on rubble_order; ordering what the job needs
                    // leaves nothing over.
                    os.rubble_order = os.quantity;
                }
                os.ordered = 0;

                SupplierWrapper supplier = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stock.supplier];
                if (supplier != null)
                {
                    os.supplier = supplier.supplier.supplier_name;
                    os.emailadress = supplier.supplier.email;
                }

                RaldeVikCache.getCache().connect.save(os);
            }
        }
    }
}
