/*
 * Prices a stock item as rows of display strings: one commercial row and four residential rows at
 * the 0, 5, 10 and 15 percent tiers. For each row, the cost parts are summed with a profit. That
 * sum is grossed up so that commission plus override make up their combined share of the selling
 * price, and the override share is then passed through returnProfitByPercentNoRound. The Stock
 * path reads its rates from the shared RaldeVikCache wrapper and saves the computed prices through
 * the cache connection. The stock_as_is path reads every rate from the record itself and only sets
 * the prices on that object.
 */
using System;
using System.Collections;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Construction
{
    class ConstructionPriceCalculator
    {
        /// <summary>
        /// Set by returnObjectsWithNoRound and cleared by the order-window path.
        /// returnProfitByPercentNoRound reads its special flag and special_comm, so this field must
        /// be set before that method is called if a special deduction is wanted.
        /// </summary>
        Stock stock;

        public double returnSellingPrice() {
           
            double ret = 0;
            return ret;
        }

        /// <summary>
        /// Takes commisionToUse percent of a and rounds it to two decimals, with halves rounded
        /// away from zero. For example, a = 1234.5 at 7.5 gives 92.5875, which returns as 92.59.
        /// </summary>
        public double returnCommission(double a, double commisionToUse) {
            double commission = (double)(a / 100 * commisionToUse);
            return Math.Round(commission, 2, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Uses the same formula as returnCommission but keeps full double precision, so sums built
        /// from it can differ from the rounded version in the cents.
        /// </summary>
        public double returnCommissionNoRound(double a, double commisionToUse) {
            double commission = (double)(a / 100 * commisionToUse);
            return commission;
        }


        /// <summary>
        /// With percent 0, a is returned untouched, not even rounded. Otherwise profit is removed
        /// first, so the tier commission applies only to the remainder. The result is then rounded
        /// and profit is added back. For example, a = 200, profit = 50 and a ten-percent rate of 4
        /// give 150 − 6 = 144, which returns as 194.
        /// </summary>
        public double returnProfitByPercent(double a, double percent, double profit) {
            double ret = 0;
            if (percent == 0) {
                ret = a;
                return ret;
            }
            a = (double)(a - profit);

            // Only the exact values 5, 10 and 15 pick a cached commission rate. Any other non-zero
            // percent just removes profit, rounds and adds profit back.
            if (percent == 5) {
                double comm = (double)(a / 100 * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five);
                a = (double)(a - comm);
            }
            if (percent == 10) {
                double comm = (double)(a / 100 * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten);
                a = (double)(a - comm);
            }
            if (percent == 15) {
                double comm = (double)(a / 100 * RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen);
                a = (double)(a - comm);
            }
            ret = (double)ret + profit;
            ret = Math.Round(a, 2, System.MidpointRounding.AwayFromZero);
            ret = (double)(ret + profit);
            return ret;
        }
        /// <summary>
        /// Without rounding, deducts the item's special_comm percent from (a − profit) and then
        /// adds profit back. This happens only when the stock field is non-null, its special flag
        /// is 1 and percent is 0, 5, 10 or 15. In every other case the result equals a, apart from
        /// floating-point effects.
        /// </summary>
        public double returnProfitByPercentNoRound(double a, double percent, double profit) {
            double ret = 0;
            if (percent == 0) {
                // At percent 0 the deduction still applies to special items. This is why the 0%
                // residential row and the commercial row can differ from a plain pass-through.
                if (stock != null && stock.special == 1) {
                    a = (double)(a - profit);
                    double comm = (double)(a / 100 * stock.special_comm);
                    a = (double)(a - comm);
                    ret = (double)ret + profit;
                    ret = (double)a;
                    ret = (double)(ret + profit);
                    return ret;
                }
                else {
                    ret = a;
                    return ret;
                }
            }
            a = (double)(a - profit);

            if (percent == 5 && stock != null && stock.special == 1) {
                double comm = (double)(a / 100 * stock.special_comm);
                a = (double)(a - comm);
            }
            if (percent == 10 && stock != null && stock.special == 1) {
                double comm = (double)(a / 100 * stock.special_comm);
                a = (double)(a - comm);
            }
            if (percent == 15 && stock != null && stock.special == 1) {
                double comm = (double)(a / 100 * stock.special_comm);
                a = (double)(a - comm);
            }
            ret = ret + profit;
            ret = (double)a;
            ret = (double)(ret + profit);
            return ret;
        }


        /// <summary>
        /// Computes the override amount as percent of a, rounded to two decimals with halves away
        /// from zero. The arithmetic is the same as returnCommission.
        /// </summary>
        public double returnOveride(double a, double percent, int overRideToUse) {
            double commission = (double)(a / 100 * percent);
            return Math.Round(commission, 2, System.MidpointRounding.AwayFromZero);
        }

        public double returnOverideNoRound(double a, double percent, int overRideToUse) {
            double commission = (double)(a / 100 * percent);
            return commission;
        }

        /// <summary>
        /// Returns a two-element list. Element 0 holds the single commercial row, and element 1
        /// holds the four residential rows in the order 0, 5, 10, 15 percent. Each row is a 13-slot
        /// string array: 0 is the tier label, 1 the total, 2 to 7 the cost parts, 8 the commission
        /// amount, 9 the adjusted override amount, 10 the profit, 11 the profit as a percent of the
        /// total and 12 the stock id.
        /// </summary>
        public ArrayList returnObjectsWithNoRound(Stock stock) {
            // This must come before any call to returnProfitByPercentNoRound below, because that
            // method reads the special settings from this field.
            this.stock = stock;
            ArrayList retOuter = new ArrayList();
            ArrayList ret = new ArrayList();
            ArrayList inner = new ArrayList();
            int percent = 0;
            // percent goes up by 5 at the end of each pass, so passes 0 to 3 price the 0, 5, 10
            // and 15 percent tiers.
            for (int i = 0; i < 4; i++) {
                var retobj = new string[13];
                var retobjret = new string[13];
                retobj[0] = percent.ToString() + "%"; retobj[1] = "";
                retobj[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_labour.ToString());
                // When brick_only_special is 1, the brick special price and wastage replace the
                // normal brick and wastage amounts. This choice is made independently of the
                // special flag.
                retobj[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(
                    stock.brick_only_special == 1 ? stock.brick_special_price.ToString() : stock.rands_brick.ToString()
                );
                retobj[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(
                    stock.brick_only_special == 1 ? stock.brick_special_wastage.ToString() : stock.rands_wastage_amount_in_rands.ToString()
                );
                retobj[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_cartage.ToString());
                // Funds is taken as the raw cached value and is not passed through
                // returnPriceInRands like the other cost parts.
                retobj[6] = RaldeVikCache.getCache().RaldeVikWrapper.profit.funds.ToString();
                retobj[7] = stock.special == 1 ? stock.special_cons.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.construction.ToString();
                // The commercial row is built only on the first pass, so the commercial list
                // always holds exactly one row.
                if (i == 0) {
                    retobjret[0] = percent.ToString() + "%"; retobjret[1] = "";
                    retobjret[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_labour.ToString());
                    retobjret[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(
                        stock.brick_only_special == 1 ? stock.brick_special_price.ToString() : stock.rands_brick.ToString()
                    );
                    retobjret[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(
                       stock.brick_only_special == 1 ? stock.brick_special_wastage.ToString() : stock.rands_wastage_amount_in_rands.ToString()
                   );
                    retobjret[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_cartage.ToString());
                    retobjret[6] = RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_funds.ToString();
                    retobjret[7] = stock.special == 1 ? stock.special_cons.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_construction.ToString();
                    retobjret[10] = stock.special == 1 ? stock.special_prof.ToString() : RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_rands_per_m2.ToString();

                    double totC = Convert.ToDouble(retobjret[2]) + Convert.ToDouble(retobjret[3])
                    + Convert.ToDouble(retobjret[4]) + Convert.ToDouble(retobjret[5]) + Convert.ToDouble(retobjret[6])
                    + Convert.ToDouble(retobjret[7]);
                  
                    // For special items, the item's own commission and override rates replace the
                    // cached commercial rates.
                    double commC = (double)(stock.special == 1 ? stock.special_comm : RaldeVikCache.getCache().RaldeVikWrapper.profit.commercial_comm);

                    double overC = (stock.special == 1 ? stock.special_over : RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_commercial);


                    double comsellC = 0;
                    double commonly = 0;
                    decimal ansC;
                    double profittC = 0;
                    profittC = totC + Convert.ToDouble(retobjret[10]);
                    var comestion = commC + overC;

                    // Grosses up the cost plus profit so that commission plus override together
                    // take comestion percent of the selling price. The division is done in
                    // decimal, so a combined rate of exactly 100 throws DivideByZeroException, and
                    // a rate above 100 makes the price negative.
                    ansC = (decimal)profittC / (new decimal(100) - (decimal)comestion) * 100;
                    commonly = (double)((ansC / 100) * (decimal)commC);


                    // What remains after removing the commission and the cost-plus-profit is the
                    // override share of the grossed-up price.
                    comsellC = (double)ansC - commonly - profittC;

                    retobjret[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commonly.ToString());

                    // percent is still 0 here, so only a special item's special_comm deduction can
                    // change this value.
                    comsellC = returnProfitByPercentNoRound(comsellC, percent, 0);
                    retobjret[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comsellC.ToString());

                    // The total is rebuilt from the parsed row strings and not taken from ansC. It
                    // therefore matches ansC only when no special deduction was applied and the
                    // formatting kept the values intact.
                    double tot2 = (totC
                        + Convert.ToDouble(retobjret[10]) + Convert.ToDouble(retobjret[9])
                        + Convert.ToDouble(retobjret[8]));


                    retobjret[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(tot2.ToString());
                    // The profit is shown as a percentage of the formatted total. A zero total
                    // gives a double division result of infinity or NaN, not an exception.
                    retobjret[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((
                    Convert.ToDouble(retobjret[10]) / Convert.ToDouble(retobjret[1]) * 100).ToString()
                    );
                    retobjret[12] = stock.id.ToString();
                    // The commercial total is persisted immediately, before the residential rows
                    // are priced, so the stock is saved more than once in a single call.
                    stock.comm_price = (double)tot2;
                    RaldeVikCache.getCache().connect.save(stock);
                    ret.Add(retobjret);
                }

                double total = 0;
                double past = 0;
                // Each tier pass chooses the residential profit, override rate and commission rate
                // for its tier. Special items use their own single set of values for every tier.
                if (i == 0) {
                    if (stock.special == 1) {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.special_prof.ToString());
                        past = stock.special_over;
                        total = stock.special_comm;
                    }
                    else {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_zero.ToString());
                        past = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_zero;
                        total = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_zero;
                    }

                }

                if (i == 1) {
                    if (stock.special == 1) {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.special_prof.ToString());
                        past = stock.special_over;
                        total = stock.special_comm;
                    }
                    else {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_five.ToString());
                        past = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_five;
                        total = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_five;
                    }
                }

                if (i == 2) {
                    if (stock.special == 1) {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.special_prof.ToString());
                        past = stock.special_over;
                        total = stock.special_comm;
                    }
                    else {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_ten.ToString());
                        past = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_ten;
                        total = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_ten;
                    }
                }

                if (i == 3) {
                    if (stock.special == 1) {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.special_prof.ToString());
                        past = stock.special_over;
                        total = stock.special_comm;
                    }
                    else {
                        retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_fifteen.ToString());
                        past = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_fifteen;
                        total = RaldeVikCache.getCache().RaldeVikWrapper.profit.comm_percent_fifteen;
                    }
                }



                // This repeats the special override after the tier branches. For special items the
                // tier branches' choices are replaced by the same item values.
                if (stock.special == 1) {
                    retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.special_prof.ToString());
                    past = stock.special_over;
                    total = stock.special_comm;
                }
                double tot = Convert.ToDouble(retobj[2]) + Convert.ToDouble(retobj[3])
                + Convert.ToDouble(retobj[4]) + Convert.ToDouble(retobj[5]) + Convert.ToDouble(retobj[6])
                + Convert.ToDouble(retobj[7]);
                double over = 0;
                // The profit of tiers 5, 10 and 15 is added to the shared profitNormal total on
                // every call. Nothing in this class resets it, so repeated pricing keeps adding to
                // it.
                if (i >= 1)
                    RaldeVikCache.getCache().RaldeVikWrapper.profitNormal = (double)(RaldeVikCache.getCache().RaldeVikWrapper.profitNormal + Convert.ToDouble(retobj[10]));

                double overtot = 0;
                double comsell = 0;
                decimal ans = 0;

                // Cost parts plus tier profit form the base that is grossed up below.
                double profitt = (tot + Convert.ToDouble(retobj[10]));

                double comm = (total + past);

                // Same gross-up as the commercial row. For example, with a base of 1000, a
                // commission of 10 and an override of 5, ans = 1000 / 85 × 100 ≈ 1176.47, comsell
                // ≈ 117.65 and overtot ≈ 58.82. These add back up to ans.
                ans = (decimal)profitt / (new decimal(100) - (decimal)comm) * 100;
                comsell = (double)((ans / 100) * (decimal)total);


                overtot = (double)ans - comsell - profitt;

                retobj[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comsell.ToString());
                // For special items this removes special_comm percent of the override share, at
                // every tier. For other items the value is unchanged.
                overtot = returnProfitByPercentNoRound(overtot, percent, 0);
                retobj[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(overtot.ToString());
                // The row total is the sum of the parsed displayed parts, so the displayed total
                // equals the sum of the displayed columns.
                over = (tot + Convert.ToDouble(retobj[10]) + Convert.ToDouble(retobj[9])
                   + Convert.ToDouble(retobj[8]));

                retobj[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(over.ToString());
                retobj[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((
                    Convert.ToDouble(retobj[10]) / Convert.ToDouble(retobj[1]) * 100).ToString()
                    );

                retobj[12] = stock.id.ToString();
                // Each tier's total is written to its own price field on the stock and saved right
                // away. One call therefore performs five saves in all, counting the commercial
                // one.
                if (i == 0) {
                    stock.price_at_0 = over;
                    RaldeVikCache.getCache().connect.save(stock);
                }
                else if (i == 1) {
                    stock.price_at_5 = over;
                    RaldeVikCache.getCache().connect.save(stock);
                }
                else if (i == 2) {
                    stock.price_at_10 = over;
                    RaldeVikCache.getCache().connect.save(stock);
                }
                else if (i == 3) {
                    stock.price_at_15 = over;
                    RaldeVikCache.getCache().connect.save(stock);
                }
                inner.Add(retobj);
                percent = percent + 5;
            }
            retOuter.Add(ret);
            retOuter.Add(inner);
            return retOuter;
        }

        /// <summary>
        /// Mirrors returnObjectsWithNoRound for a stock_as_is record and returns the same two-list
        /// row layout. Every rate comes from the record instead of the cache, there is no
        /// brick-special substitution, and nothing is saved.
        /// </summary>
        public ArrayList returnObjectsWithNoRoundOrderWindow(RaldeVik.Objects.stock_as_is stock) {
            // Clearing the field makes every returnProfitByPercentNoRound call in this method
            // return its input unchanged, so no special deduction applies here.
            this.stock = null;
            ArrayList retOuter = new ArrayList();
            ArrayList ret = new ArrayList();
            ArrayList inner = new ArrayList();
            int percent = 0;
            for (int i = 0; i < 4; i++) {
                var retobj = new string[13];
                var retobjret = new string[13];
                retobj[0] = percent.ToString() + "%"; retobj[1] = "";
                retobj[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_labour.ToString());
                retobj[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_brick.ToString());
                retobj[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_wastage_amount_in_rands.ToString());
                retobj[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_cartage.ToString());
                // Funds and construction are taken straight from the record, without the special
                // or cache choice used for Stock.
                retobj[6] = stock.funds.ToString();
                retobj[7] = stock.construction.ToString();
                if (i == 0) {
                    retobjret[0] = percent.ToString() + "%"; retobjret[1] = "";
                    retobjret[2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_labour.ToString());
                    retobjret[3] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_brick.ToString());
                    retobjret[4] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.rands_wastage_amount_in_rands.ToString());
                    retobjret[5] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.commercial_rands_cartage.ToString());
                    retobjret[6] = stock.commercial_funds.ToString();
                    retobjret[7] = stock.commercial_construction.ToString();
                    retobjret[10] = (stock.commercial_rands_per_m2).ToString();

                    double totC = Convert.ToDouble(retobjret[2]) + Convert.ToDouble(retobjret[3])
                    + Convert.ToDouble(retobjret[4]) + Convert.ToDouble(retobjret[5]) + Convert.ToDouble(retobjret[6])
                    + Convert.ToDouble(retobjret[7]);
                   
                    double commC = (double)(stock.commercial_comm);

                    double overC = (stock.over_ride_commercial);


                    double comsellC = 0;
                    double commonly = 0;
                    decimal ansC;
                    double profittC = 0;
                    profittC = totC + Convert.ToDouble(retobjret[10]);
                    var comestion = commC + overC;

                    // The same decimal gross-up as the Stock path, with the same failure at a
                    // combined rate of 100.
                    ansC = (decimal)profittC / (new decimal(100) - (decimal)comestion) * 100;
                    commonly = (double)((ansC / 100) * (decimal)commC);


                    comsellC = (double)ansC - commonly - profittC;

                    retobjret[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commonly.ToString());

                    comsellC = returnProfitByPercentNoRound(comsellC, percent, 0);
                    retobjret[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comsellC.ToString());

                    double tot2 = (totC
                        + Convert.ToDouble(retobjret[10]) + Convert.ToDouble(retobjret[9])
                        + Convert.ToDouble(retobjret[8]));


                    retobjret[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(tot2.ToString());
                    retobjret[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((
                    Convert.ToDouble(retobjret[10]) / Convert.ToDouble(retobjret[1]) * 100).ToString()
                    );
                    retobjret[12] = stock.id.ToString();
                    // Only the in-memory record is updated. No save is made on this path.
                    stock.comm_price = (double)tot2;
                    ret.Add(retobjret);
                }

                double total = 0;
                double past = 0;
                // Each pass reads its tier's profit, override and commission from the record's own
                // percent fields.
                if (i == 0) {
                    retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_zero.ToString());
                    past = stock.over_ride_percent_zero;
                    total = stock.comm_percent_zero;
                }
               
                
                if (i == 1) {
                    retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_five.ToString());
                    past = stock.over_ride_percent_five;
                    total = stock.comm_percent_five;
                }

                if (i == 2) {
                    retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_ten.ToString());
                    past = stock.over_ride_percent_ten;
                    total = stock.comm_percent_ten;
                }

                if (i == 3) {
                    retobj[10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(stock.residential_percent_fifteen.ToString());
                    past = stock.over_ride_percent_fifteen;
                    total = stock.comm_percent_fifteen;
                }

                double tot = Convert.ToDouble(retobj[2]) + Convert.ToDouble(retobj[3])
                + Convert.ToDouble(retobj[4]) + Convert.ToDouble(retobj[5]) + Convert.ToDouble(retobj[6])
                + Convert.ToDouble(retobj[7]);
                double over = 0;
                // Like the Stock path, this also adds tier profits into the shared profitNormal
                // total in the cache wrapper.
                if (i >= 1)
                    RaldeVikCache.getCache().RaldeVikWrapper.profitNormal = (double)(RaldeVikCache.getCache().RaldeVikWrapper.profitNormal + Convert.ToDouble(retobj[10]));

                double overtot = 0;
                double comsell = 0;
                decimal ans = 0;

                double profitt = (tot + Convert.ToDouble(retobj[10]));

                double comm = (total + past);

                // Grosses up cost plus profit so that commission plus override take their combined
                // percent of the price.
                ans = (decimal)profitt / (new decimal(100) - (decimal)comm) * 100;
                comsell = (double)((ans / 100) * (decimal)total);

                overtot = (double)ans - comsell - profitt;

                retobj[8] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comsell.ToString());
                // Because the stock field is null here, this call leaves overtot unchanged.
                overtot = returnProfitByPercentNoRound(overtot, percent, 0);
                retobj[9] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(overtot.ToString());
                over = (tot + Convert.ToDouble(retobj[10]) + Convert.ToDouble(retobj[9])
                   + Convert.ToDouble(retobj[8]));

                retobj[1] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(over.ToString());
                retobj[11] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((
                    Convert.ToDouble(retobj[10]) / Convert.ToDouble(retobj[1]) * 100).ToString()
                    );

                retobj[12] = stock.id.ToString();
                // The tier totals are stored on the record in memory only, for the caller to use.
                if (i == 0) {
                    stock.price_at_0 = over;
                }
                else if (i == 1) {
                    stock.price_at_5 = over;
                }
                else if (i == 2) {
                    stock.price_at_10 = over;
                }
                else if (i == 3) {
                    stock.price_at_15 = over;
                }
                inner.Add(retobj);
                percent = percent + 5;
            }
            retOuter.Add(ret);
            retOuter.Add(inner);
            return retOuter;
        }

        /// <summary>
        /// Looks up the item's supplier in the cached suppliers collection by stock.supplier. Items
        /// from the supplier whose id is 1 get an empty list, with no pricing and no save. Every
        /// other item, including one whose lookup yields null, is priced and saved through
        /// returnObjectsWithNoRound.
        /// </summary>
        public ArrayList returnObjectsToGridForStock(Stock stock) {
            this.stock = stock;
            SupplierWrapper supplier = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stock.supplier];
            if (supplier != null && supplier.supplier.supplier_id == 1) {
                return new ArrayList();
            }
            ArrayList retList = new ArrayList();
          
            retList = returnObjectsWithNoRound(stock);

            return retList;
        }
        /// <summary>
        /// Passes the record straight to the order-window pricing with no supplier check. The
        /// result is the same two-element list of commercial and residential rows.
        /// </summary>
        public ArrayList returnObjectsToGridForStockOrderWindow(RaldeVik.Objects.stock_as_is stock) {
            ArrayList retList = new ArrayList();

            retList = returnObjectsWithNoRoundOrderWindow(stock);

            return retList;
        }
    }
}
