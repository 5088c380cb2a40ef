/*
 * Builds price-breakdown rows for a stock item at four discount tiers (0, 5, 10 and 15 percent),
 * plus one commercial row, and writes the computed totals back onto the item. Each row is a
 * 13-slot string array. The cost parts are summed, an override is taken as a percentage of costs
 * plus profit, and a commission is taken as a percentage of costs, override and profit. Both
 * amounts are then cut by the tier's rate in returnProfitByPercentNoRound. That discount step
 * reads the stock field, which each row builder sets or clears before it starts, so results depend
 * on which builder ran last. The Stock path saves the item through the cache connection, while the
 * stock_as_is path only changes the object it is given.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Construction
{
    /// <summary>
    /// Holds no state apart from the stock field; every rate comes from the shared RaldeVikCache
    /// profit settings or from the stock item itself.
    /// </summary>
    class ConstructionPriceCalculatorOld
    {
        /// <summary>
        /// Item whose special flag and special_comm rate the discount step uses; null means the
        /// cache's shared tier rates apply. returnObjectsWithNoRound sets it and
        /// returnObjectsWithNoRoundOrderWindow clears it, and it keeps its value between calls.
        /// </summary>
        Stock stock;

        /// <summary>
        /// Returns 0 on every call and performs no calculation.
        /// </summary>
        public double returnSellingPrice()
        {
            double newPrice = 0;
            
            return newPrice;
        }

        /// <summary>
        /// Takes commisionToUse percent of a and rounds to two decimals with midpoints away from
        /// zero, e.g. a = 1234.5 at 7.5 gives 92.5875, returned as 92.59.
        /// </summary>
        public double returnCommission(double a, double commisionToUse)
        {

            return Math.Round((a / 100) * (double)commisionToUse, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Same percentage as returnCommission but unrounded, so the row builders keep full
        /// precision until values are formatted.
        /// </summary>
        public double returnCommissionNoRound(double a, double commisionToUse)
        {

            return (a / 100) * (double)commisionToUse;
        }

        /// <summary>
        /// Rounded tier discount that reads only the cache rates. Percent 0 returns a unchanged.
        /// Percent 5, 10 or 15 removes profit, cuts the rest by comm_percent_five, _ten or _fifteen
        /// percent, rounds to two decimals and adds profit back. Any other percent skips the cut
        /// and only rounds. Example: a = 200, profit = 20, rate 10 gives 180 - 18 = 162, returned
        /// as 182.
        /// </summary>
        public double returnProfitByPercent(double a, double percent,double profit)
        {
            double newPrice = 0;

            if (percent == 0)
            {
                newPrice = a;
                return newPrice;
            }
            // Profit is taken out before the cut so the rate applies only to the remainder; it
            // goes back unchanged after rounding.
            a -= (double)profit;
            if (percent == 5)
            {
                // The tier checks are exact double comparisons, so percent must be exactly 5, 10
                // or 15 to pick a rate.
                double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five;
                a = a - commisionPrice;
            }
            if (percent == 10)
            {
                double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten;
                a = a - commisionPrice;
            }
            if (percent == 15)
            {
                double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen;
                a = a - commisionPrice;
            }
            newPrice += profit;
            newPrice = Math.Round(a, 2, MidpointRounding.AwayFromZero);
            // Profit is added after rounding, so it is never rounded itself.
            newPrice += profit;
            return newPrice;
        }

        /// <summary>
        /// Unrounded tier discount that also honours the stock field. When stock holds an item with
        /// special == 1, that item's special_comm replaces the cache rate at every tier, including
        /// 0 percent. Without a special item, percent 0 returns a as given. Percent values other
        /// than 0, 5, 10 and 15 skip the cut and return a with profit removed and added back.
        /// Example: a = 24 with special_comm = 10 at 0 percent gives 24 - 2.4 = 21.6.
        /// </summary>
        public double returnProfitByPercentNoRound(double a, double percent, double profit)
        {
            double newPrice = 0;

            if (percent == 0)
            {
                // A null stock, as after returnObjectsWithNoRoundOrderWindow, takes the
                // undiscounted branch at 0 percent.
                if (stock != null)
                {
                    if (stock.special == 1)
                    {
                        if (stock.special == 1)
                        {
                            a -= (double)profit;
                            double commisionPrice = (a / 100) * stock.special_comm;
                            a = a - commisionPrice;
                            newPrice += profit;
                            newPrice = (a);
                            newPrice += profit;
                            return newPrice;
                        }
                    }
                    else
                    {
                        newPrice = (a);
                        return newPrice;
                    }
                }
                else
                {
                    newPrice = (a);
                    return newPrice;
                }
            }
            // From here profit is held out, one cut of the tier's rate is applied, and profit is
            // put back at the end.
            a -= (double)profit;
            // At each tier a special item uses its own special_comm, and anything else uses the
            // matching cache comm_percent rate.
            if (percent == 5)
            {
                if (stock != null)
                {
                    if (stock.special == 1)
                    {
                        double commisionPrice = (a / 100) * stock.special_comm;
                        a = a - commisionPrice;
                    }
                    else
                    {
                        double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five;
                        a = a - commisionPrice;
                    }
                }
                else
                {

                    double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five;
                    a = a - commisionPrice;
                }
                
            }
            if (percent == 10)
            {
                if (stock != null)
                {
                    if (stock.special == 1)
                    {
                        double commisionPrice = (a / 100) * stock.special_comm;
                        a = a - commisionPrice;
                    }
                    else
                    {
                        double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten;
                        a = a - commisionPrice;
                    }
                }
                else
                {
                    double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten;
                    a = a - commisionPrice;
                }

                
            }
            if (percent == 15)
            {
                if (stock != null)
                {
                    if (stock.special == 1)
                    {
                        double commisionPrice = (a / 100) * stock.special_comm;
                        a = a - commisionPrice;
                    }
                    else
                    {
                        double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen;
                        a = a - commisionPrice;
                    }
                }
                else
                {
                    double commisionPrice = (a / 100) * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen;
                    a = a - commisionPrice;
                }
            }
            newPrice += profit;
            // The result is left unrounded; the row builders format it through returnPriceInRands.
            newPrice = (a);
            newPrice += profit;
            return newPrice;
        }

        /// <summary>
        /// Takes percent of a, rounded to two decimals with midpoints away from zero, e.g. a = 240
        /// at 10 gives 24.
        /// </summary>
        public double returnOveride(double a, double percent, int overRideToUse)
        {
            return Math.Round((a / 100) * percent,2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Unrounded override, e.g. a = 240 at 10 gives exactly 24; both row builders call this
        /// form.
        /// </summary>
        public double returnOverideNoRound(double a, double percent, int overRideToUse)
        {
            return (a / 100) * percent;
        }

        /// <summary>
        /// Fills one commercial row and four residential rows for a Stock item and returns a
        /// two-item ArrayList. Index 0 holds the commercial list, index 1 the residential rows in
        /// tier order 0, 5, 10, 15. Row slots are: 0 tier label, 1 total, 2 labour, 3 brick, 4
        /// wastage, 5 cartage, 6 funds, 7 construction, 8 commission, 9 override, 10 profit, 11
        /// profit as percent of total, 12 stock id. It calls connect.save five times: once after
        /// the commercial row and once per tier.
        /// </summary>
        public ArrayList returnObjectsWithNoRound(Stock stock)
        {
            // Set first so every returnProfitByPercentNoRound call below sees this item's special
            // flag and special_comm.
            this.stock = stock;
            ArrayList allArrays = new ArrayList();
            ArrayList commercalRows = new ArrayList();
            ArrayList restArrays = new ArrayList();
            // count is the tier percent for the current pass (0, 5, 10, 15 for i = 0 to 3) and
            // serves both as the row label and as the discount passed to
            // returnProfitByPercentNoRound.
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                string[] x = new string[13];
                string[] commercalRowPerPercent = new string[13];
                x[0] = count + "%";
                x[1] = "";
                x[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.rands_labour.ToString());
                // When brick_only_special is 1, the brick and wastage slots take the special brick
                // figures instead of the standard rands values.
                x[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((stock.brick_only_special == 1)? stock.brick_special_price.ToString(): this.stock.rands_brick.ToString());
                x[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((stock.brick_only_special == 1) ? stock.brick_special_wastage.ToString() : this.stock.rands_wastage_amount_in_rands.ToString());
                x[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.rands_cartage.ToString());
                // Funds and construction are stored without rands formatting; a special item
                // replaces the cache construction figure with its own special_cons.
                x[6] = RaldeVikCache.getCache().RaldeVikWrapper.profit.funds.ToString();
                x[7] = ((this.stock.special == 1) ? this.stock.special_cons.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.construction.ToString());
                // The commercial row is built once, on the 0 percent pass, so its discount step
                // runs at percent 0: unchanged for an ordinary item, cut by special_comm for a
                // special one.
                if (i == 0)
                {
                    commercalRowPerPercent[0] = count + "%";
                    commercalRowPerPercent[1] = "";
                    commercalRowPerPercent[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.commercial_rands_labour.ToString());
                    commercalRowPerPercent[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((stock.brick_only_special == 1) ? stock.brick_special_price.ToString() : this.stock.rands_brick.ToString());
                    commercalRowPerPercent[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((stock.brick_only_special == 1) ? stock.brick_special_wastage.ToString() : this.stock.rands_wastage_amount_in_rands.ToString());
                    commercalRowPerPercent[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.commercial_rands_cartage.ToString());
                    commercalRowPerPercent[6] = RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_funds.ToString();
                    commercalRowPerPercent[7] = ((stock.special == 1) ? this.stock.special_cons.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_construction.ToString());
                    commercalRowPerPercent[10] = (stock.special == 1) ? this.stock.special_prof.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_rands_per_m2.ToString();
                    double commLabour = (Convert.ToDouble(commercalRowPerPercent[2]) + Convert.ToDouble(commercalRowPerPercent[3]) + Convert.ToDouble(commercalRowPerPercent[4]) + Convert.ToDouble(commercalRowPerPercent[5]) + Convert.ToDouble(commercalRowPerPercent[6]) + Convert.ToDouble(commercalRowPerPercent[7]));
                    // Commercial override is over_ride_commercial (or special_over for a special
                    // item) as a percent of costs plus commercial profit.
                    double comm = returnOverideNoRound(commLabour + Convert.ToDouble(commercalRowPerPercent[10]), (stock.special == 1) ? stock.special_over : RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_commercial, 0);
                    comm = returnProfitByPercentNoRound(comm, count, 0);
                    commercalRowPerPercent[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comm.ToString());
                    // The commission base includes the override just computed, so the override has
                    // to be worked out first.
                    double commOver = returnCommissionNoRound(commLabour + comm + Convert.ToDouble(commercalRowPerPercent[10]),(stock.special==1)?stock.special_comm: RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_comm);
                    commOver = returnProfitByPercentNoRound(commOver, count, 0);
                    commercalRowPerPercent[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commOver.ToString());
                    commLabour += Convert.ToDouble(commercalRowPerPercent[10]);
                    // The total adds the parsed slot 9 and slot 8 strings rather than comm and
                    // commOver, so any rounding done by returnPriceInRands carries into the total.
                    double commTotal = commLabour + Convert.ToDouble(commercalRowPerPercent[9]) + Convert.ToDouble(commercalRowPerPercent[8]);
                    commercalRowPerPercent[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commTotal.ToString());
                    commercalRowPerPercent[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((Convert.ToDouble(commercalRowPerPercent[10]) / (Convert.ToDouble(commercalRowPerPercent[1]))) * 100).ToString());
                    commercalRowPerPercent[12] = stock.id.ToString();
                    double comm_price = stock.comm_price;
                    // The commercial total goes into comm_price and is saved before the
                    // residential tiers run.
                    stock.comm_price = commTotal;
                    RaldeVikCache.getCache().connect.save(stock);
                    commercalRows.Add(commercalRowPerPercent);
                }

                double label = 0;
                double over = 0;
                double comm_over = 0;
                // Each tier picks its own residential profit, override rate and commission rate
                // from the cache; a special item uses special_prof, special_over and special_comm
                // at every tier.
                if (i == 0)
                {
                    if (this.stock.special == 1)
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.special_prof.ToString());
                        over = this.stock.special_over;
                        comm_over = this.stock.special_comm;
                    }
                    else
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_zero.ToString());
                        over = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_zero;
                        comm_over = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_zero;
                    }
                }
                if(i==1)
                {
                    if (this.stock.special == 1)
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.special_prof.ToString());
                        over = this.stock.special_over;
                        comm_over = this.stock.special_comm;
                    }
                    else
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_five.ToString());
                        over = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_five;
                        comm_over = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five;
                    }
                }
                if (i == 2)
                {
                    if (this.stock.special == 1)
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.special_prof.ToString());
                        over = this.stock.special_over;
                        comm_over = this.stock.special_comm;
                    }
                    else
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_ten.ToString());
                        over = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_ten;
                        comm_over = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten;
                    }
                }
                if (i == 3)
                {
                    if (this.stock.special == 1)
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.special_prof.ToString());
                        over = this.stock.special_over;
                        comm_over = this.stock.special_comm;
                    }
                    else
                    {
                        x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_fifteen.ToString());
                        over = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_fifteen;
                        comm_over = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen;
                    }
                }
                // For a special item this sets the special values again after the tier branches,
                // so they hold whichever tier is running.
                if (this.stock.special == 1)
                {
                    x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.stock.special_prof.ToString());
                    over = this.stock.special_over;
                    comm_over = this.stock.special_comm;
                }
                    // label is the cost subtotal of slots 2 to 7, before profit.
                    label = Convert.ToDouble(x[2]) + Convert.ToDouble(x[3]) + Convert.ToDouble(x[4]) + Convert.ToDouble(x[5]) + Convert.ToDouble(x[6]) + Convert.ToDouble(x[7]);
                    over = returnOverideNoRound(label + Convert.ToDouble(x[10]), over, 0);
                    // Example at the 5 percent tier with label 200, profit 40, override rate 10
                    // and comm_percent_five 10: override is 240 x 10% = 24, less 10% = 21.6.
                    // Commission is (200 + 21.6 + 40) x 10% = 26.16, less 10% = 23.544. The tier's
                    // comm_percent rate thus serves both as the commission rate and as the
                    // discount rate.
                    over = returnProfitByPercentNoRound(over, count, 0);
                    x[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(over.ToString());
                    double commiss = returnCommissionNoRound(label + over + Convert.ToDouble(x[10]), comm_over);
                    commiss = returnProfitByPercentNoRound(commiss, count, 0);
                    x[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commiss.ToString());
                label += Convert.ToDouble(x[10]);
                // Continuing the example, the total is 200 + 40 + 21.6 + 23.544 = 285.144, before
                // any effect of the rands formatting on slots 8 and 9.
                double total = label + Convert.ToDouble(x[9]) + Convert.ToDouble(x[8]);
                x[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(total.ToString());
                // Profit share of the total in percent, e.g. 40 / 285.144 x 100, about 14.03.
                x[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((Convert.ToDouble(x[10]) / (Convert.ToDouble(x[1]))) * 100).ToString());
                x[12] = stock.id.ToString();
                // Each tier's total is written to its own price_at field and saved at once, so the
                // item is saved once per tier.
                if (i == 0)
                {
                    this.stock.price_at_0 = total;
                    RaldeVikCache.getCache().connect.save(this.stock);
                }
                else if (i == 1)
                {
                    this.stock.price_at_5 = total;
                    RaldeVikCache.getCache().connect.save(this.stock);
                }
                else if (i == 2)
                {
                    this.stock.price_at_10 = total;
                    RaldeVikCache.getCache().connect.save(this.stock);
                }
                else if (i == 3)
                {
                    this.stock.price_at_15 = total;
                    RaldeVikCache.getCache().connect.save(this.stock);
                }
                restArrays.Add(x);
                count += 5;
                
            }
            // The commercial list is always added first, so callers read index 0 for commercial
            // and index 1 for residential.
            allArrays.Add(commercalRows);
            allArrays.Add(restArrays);
            return allArrays;
        }

        /// <summary>
        /// Same layout as returnObjectsWithNoRound, but every rate comes from the stock_as_is row
        /// itself. It only writes the prices onto the passed object and never calls save. The stock
        /// field is cleared here, so the discount step never uses a stock that an earlier call on
        /// this instance priced.
        /// </summary>
        public ArrayList returnObjectsWithNoRoundOrderWindow(stock_as_is stock)
        {
            // With stock null, the discount step returns 0 percent values unchanged, and at 5, 10
            // and 15 percent it cuts by the cache's comm_percent rates, not by the row's own
            // fields.
            this.stock = null;
            ArrayList allArrays = new ArrayList();
            ArrayList commercalRows = new ArrayList();
            ArrayList restArrays = new ArrayList();
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                string[] x = new string[13];
                string[] commercalRowPerPercent = new string[13];
                x[0] = count + "%";
                x[1] = "";
                // There is no brick_only_special or special substitution here, and funds and
                // construction are copied as plain strings.
                x[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_labour.ToString());
                x[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_brick.ToString());
                x[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_wastage_amount_in_rands.ToString());
                x[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_cartage.ToString());
                x[6] = stock.funds.ToString();
                x[7] = stock.construction.ToString();
                // Commercial row, built on the 0 percent pass as in returnObjectsWithNoRound, but
                // taken from the row's own commercial fields.
                if (i == 0)
                {
                    commercalRowPerPercent[0] = count + "%";
                    commercalRowPerPercent[1] = "";
                    commercalRowPerPercent[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_labour.ToString());
                    commercalRowPerPercent[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_brick.ToString());
                    commercalRowPerPercent[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_wastage_amount_in_rands.ToString());
                    commercalRowPerPercent[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_cartage.ToString());
                    commercalRowPerPercent[6] = stock.commercial_funds.ToString();
                    commercalRowPerPercent[7] = stock.commercial_construction.ToString();
                    
                    commercalRowPerPercent[10] = stock.commercial_rands_per_m2.ToString();
                    double commLabour = (Convert.ToDouble(commercalRowPerPercent[2]) + Convert.ToDouble(commercalRowPerPercent[3]) + Convert.ToDouble(commercalRowPerPercent[4]) + Convert.ToDouble(commercalRowPerPercent[5]) + Convert.ToDouble(commercalRowPerPercent[6]) + Convert.ToDouble(commercalRowPerPercent[7]));
                    double comm = returnOverideNoRound(commLabour + Convert.ToDouble(commercalRowPerPercent[10]), stock.over_ride_commercial, 0);
                    comm = returnProfitByPercentNoRound(comm, count, 0);
                    commercalRowPerPercent[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comm.ToString());
                    double commOver = returnCommissionNoRound(commLabour + comm + Convert.ToDouble(commercalRowPerPercent[10]), stock.commercial_comm);
                    commOver = returnProfitByPercentNoRound(commOver, count, 0);
                    commercalRowPerPercent[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commOver.ToString());
                    commLabour += Convert.ToDouble(commercalRowPerPercent[10]);
                    double commTotal = commLabour + Convert.ToDouble(commercalRowPerPercent[9]) + Convert.ToDouble(commercalRowPerPercent[8]);
                    commercalRowPerPercent[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commTotal.ToString());
                    commercalRowPerPercent[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((Convert.ToDouble(commercalRowPerPercent[10]) / (Convert.ToDouble(commercalRowPerPercent[1]))) * 100).ToString());
                    commercalRowPerPercent[12] = stock.id.ToString();
                    double comm_price = stock.comm_price;
                    // The commercial total lands in comm_price on the caller's object, where the
                    // caller sees it after return.
                    stock.comm_price = commTotal;
                    
                    commercalRows.Add(commercalRowPerPercent);
                }

                double label = 0;
                double over = 0;
                double comm_over = 0;
                
                    // Tier profit, override and commission rates come from the row's own
                    // residential_percent, over_ride_percent and comm_percent fields.
                    if (i == 0)
                    {
                    x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_zero.ToString());
                        over = stock.over_ride_percent_zero;
                        comm_over = stock.comm_percent_zero;
                    }
                    if (i == 1)
                    {
                    x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_five.ToString());
                        over = stock.over_ride_percent_five;
                        comm_over = stock.comm_percent_five;
                    }
                    if (i == 2)
                    {
                    x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_ten.ToString());
                        over = stock.over_ride_percent_ten;
                        comm_over = stock.comm_percent_ten;
                    }
                    if (i == 3)
                    {
                    x[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_fifteen.ToString());
                        over = stock.over_ride_percent_fifteen;
                        comm_over = stock.comm_percent_fifteen;
                    }
                
                label = Convert.ToDouble(x[2]) + Convert.ToDouble(x[3]) + Convert.ToDouble(x[4]) + Convert.ToDouble(x[5]) + Convert.ToDouble(x[6]) + Convert.ToDouble(x[7]);
                over = returnOverideNoRound(label + Convert.ToDouble(x[10]), over, 0);
                over = returnProfitByPercentNoRound(over, count, 0);
                x[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(over.ToString());
                double commiss = returnCommissionNoRound(label + over + Convert.ToDouble(x[10]), comm_over);
                commiss = returnProfitByPercentNoRound(commiss, count, 0);
                x[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commiss.ToString());
                label += Convert.ToDouble(x[10]);
                // Same totalling as the Stock path: costs plus profit plus the parsed override and
                // commission slots.
                double total = label + Convert.ToDouble(x[9]) + Convert.ToDouble(x[8]);
                x[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(total.ToString());
                x[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(((Convert.ToDouble(x[10]) / (Convert.ToDouble(x[1]))) * 100).ToString());
                x[12] = stock.id.ToString();
                // Totals go to price_at_0 through price_at_15 on the passed object only.
                if (i == 0)
                {
                    stock.price_at_0 = total;
                }
                else if (i == 1)
                {
                    stock.price_at_5 = total;
                }
                else if (i == 2)
                {
                    stock.price_at_10 = total;
                }
                else if (i == 3)
                {
                    stock.price_at_15 = total;
                }
                restArrays.Add(x);
                count += 5;
                
            }
            // Same two-list layout: index 0 commercial, index 1 residential.
            allArrays.Add(commercalRows);
            allArrays.Add(restArrays);
            return allArrays;
        }

        /// <summary>
        /// Sets the stock field and passes straight through to returnObjectsWithNoRound, which sets
        /// it again and saves the item.
        /// </summary>
        public ArrayList returnObjectsToGridForStock(Stock stock)
        {
            this.stock = stock;
            ArrayList allArrays = new ArrayList();
            
            allArrays = returnObjectsWithNoRound(stock);
            return allArrays;
        }

        /// <summary>
        /// Passes straight through to returnObjectsWithNoRoundOrderWindow, after which the stock
        /// field is null.
        /// </summary>
        public ArrayList returnObjectsToGridForStockOrderWindow(stock_as_is stock)
        {
            ArrayList allArrays = new ArrayList();

            allArrays = returnObjectsWithNoRoundOrderWindow(stock);
            return allArrays;
        }
    }
}
