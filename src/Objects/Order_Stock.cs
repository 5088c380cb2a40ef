using System;
using System.Linq;

namespace RaldeVik.Objects
{
    /// <summary>
    /// Not serializable. The supplier is kept by name (supplier) and by email address (emailadress,
    /// new_email), never by supplier id.
    /// </summary>
    class Order_Stock
    {
        public int id { get; set; }
        public Int64 created { get; set; }
        public Int64 modified { get; set; }
        public String deleted { get; set; }
        /// <summary>
        /// Name of the supplier that you wish to put the order on
        /// </summary>
        public String supplier { get; set; }
        public int stock_id { get; set; }
        /// <summary>
        /// Quantity of squares/bricks based on the product that you selected
        /// </summary>
        public double quantity { get; set; }
        /// <summary>
        /// The entire price of the stock excluding cartage, expensive brick 
        /// and extra quantity extra comments and extra prices values
        /// </summary>
        public double price { get; set; }
        public int ordered { get; set; }
        /// <summary>
        /// This is the email address of the supplier that the stock is ordered at
        /// </summary>
        public String emailadress { get; set; }
        /// <summary>
        /// This is the jobcardnumber right now, not the job_id use order_id to select the job card number
        /// </summary>
        public String jobs { get; set; }
        /// <summary>
        /// This is the name of the product that you a re trying to order
        /// </summary>
        public String stockName { get; set; }
        /// <summary>
        /// This is the cartage rand value that you are charging the supplier apposed to the client on the
        /// side, so this is a deduction on the job cost
        /// </summary>
        public double cartage { get; set; }
        /// <summary>
        /// This is the id of the Jobcard that the stock is ordered for 
        /// </summary>
        public int order_id { get; set; }
        /// <summary>
        /// This rarely shows up but when it does it's the exact price of the stock that is ordered
        /// </summary>
        public double stock_price { get; set; }
        /// <summary>
        /// The extra_ values are separate from price. Per the price summary, a full order cost must
        /// add them on, along with cartage.
        /// </summary>
        public double extra_price { get; set; }
        public double extra_quantity { get; set; }
        /// <summary>
        /// This is the id of the specific job that the stock 
        /// is ordered for, you can use if order_id is 0
        /// </summary>
        public int job_id { get; set; }
        /// <summary>
        /// This is the total extra cartage that is being added to the stock order
        /// </summary>
        public double extra_cartage_price { get; set; }
        public double extra_brick_price { get; set; }
        /// <summary>
        /// Some of the extra comments on the extra squares so you can remember if they are square or bricks or some special brick
        /// </summary>
        public String comments { get; set; }
        /// <summary>
        /// Like the other int flags in this class, this can hold any int value.
        /// </summary>
        public int remove_from_stock_to_order { get; set; }
        /// <summary>
        /// A Double here, unlike the int is_rubble flag. It carries a quantity or amount, not a
        /// yes/no value.
        /// </summary>
        public Double rubble_order { get; set; }
        public int is_rubble { get; set; }
        /// <summary>
        /// The extra_new_ fields and new_name repeat the extra_ fields for a separate extra line.
        /// Keep both sets in step when changing either.
        /// </summary>
        public Double extra_new_quantity { get; set; }
        public Double extra_new_price { get; set; }
        public String new_name { get; set; }
        /// <summary>
        /// The email address of the supplier that is to be notified of the  new orders, selected from supplier table
        /// </summary>
        public String new_email { get; set; }
        /// <summary>
        /// This one is for getting the extra orders for the new 1000 bricks checked
        /// </summary>
        public int is_new_per_thousand { get; set; }
        /// <summary>
        /// This is used to save the truck size that was chosen
        /// </summary>
        public String truck_size { get; set; }
        /// <summary>
        /// Orders placed in multi for example an order for 2 truck represented by delivery 1 and one delivery 2 
        /// and you could send multi days to the same order with more delivery attached to it
        /// </summary>
        public int split_ordered { get; set; }
        /// <summary>
        /// This is used mainly to not remove it from the paving_order.php page
        /// </summary>
        public int is_ghost { get; set; }
        /// <summary>
        /// This tells us if the item was started as a ghost order or it is just submitted as a ghost item to not remove
        /// both new and old, but not keep the new order
        /// </summary>
        public int ghost_created { get; set; }
        /// <summary>
        /// You use this to check if you are getting value from this particular order so you have the price of the 
        /// stock that you requested
        /// </summary>
        public double bought_price { get; set; }
        /// <summary>
        /// This is used to see if the order is an extra or not
        /// </summary>
        public int vo_job { get; set; }
    }
}
