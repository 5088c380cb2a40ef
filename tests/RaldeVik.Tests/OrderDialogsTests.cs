/*
 * Drives the order window's dialogs without showing them. Reflect.field reaches their private
 * controls, and Reflect.call invokes their click handlers with a null sender. The constructor
 * resets the database and seeds a settings row holding the admin password, plus a profit row.
 * UiHelper answers and records any message box a handler opens, and the password test searches
 * that recorded text.
 */
using RaldeVik.Cache;
using RaldeVik.Common;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static RaldeVik.Tests.Reflect;

namespace RaldeVik.Tests
{
    /// <summary>
    /// The order window's dialogs that hold a rule: the admin password check, the credit note
    /// record, and the stock-to-order rows built once per saved job.
    /// </summary>
    public class OrderDialogsTests
    {
        private readonly MYSQL_connect connect = new MYSQL_connect();

        public OrderDialogsTests()
        {
            TestDb.Reset();
            connect.save(new Glob { deleted = "no", region = "JHB", admin_password = "secret" });
            connect.save(new Profit { deleted = "no" });
        }

        [Fact]
        public void AdminPasswordIsOkOnlyWithTheSettingsPassword()
        {
            RaldeVikCache.getCache().initialize(new Employee { employee_name = "Tester" });
            AdminPassword wrong = new AdminPassword();
            ((TextBox)field(wrong, "tbPassword")).Text = "Secret";
            // UiHelper closes the error box that the wrong password opens, so the handler returns
            // instead of blocking the test.
            using (UiHelper ui = new UiHelper())
            {
                call(wrong, "btnOk_Click");
                Assert.Contains("Incorrect password", ui.All);
            }
            // Without a match the dialog is not given OK.
            Assert.NotEqual(DialogResult.OK, wrong.DialogResult);

            AdminPassword right = new AdminPassword();
            ((TextBox)field(right, "tbPassword")).Text = "secret";
            call(right, "btnOk_Click");
            Assert.Equal(DialogResult.OK, right.DialogResult);
        }

        [Fact]
        public void CreditNoteIsSavedAndAnExistingOneUpdated()
        {
            // The arguments are amount, note, id and job card; an id of 0 makes the first save an
            // insert.
            CreditNote cn = new CreditNote(0, "", 0, 12);
            ((NumericUpDown)field(cn, "nudAmount")).Value = 250.5m;
            ((TextBox)field(cn, "tbNote")).Text = "broken paver";
            call(cn, "btnSave_Click");
            Assert.Equal(DialogResult.OK, cn.DialogResult);

            // Passing the saved note's id makes the second save an update. One row remains,
            // holding the new amount, the old note and the original created value.
            CreditNote again = new CreditNote(cn.nt.amount, cn.nt.note, cn.nt.id, 12);
            ((NumericUpDown)field(again, "nudAmount")).Value = 300m;
            call(again, "btnSave_Click");

            ArrayList rows = connect.retrieveAll(new Credit_Note(), "WHERE jobcard = 12");
            Credit_Note saved = (Credit_Note)Assert.Single(rows);
            Assert.Equal(cn.nt.id, saved.id);
            Assert.Equal(300, saved.amount);
            Assert.Equal("broken paver", saved.note);
            Assert.Equal(cn.nt.created, saved.created);
        }

        [Fact]
        public void OrderStockBuildsOneRowPerSavedJobOnce()
        {
            Supplier supplier = (Supplier)connect.save(new Supplier { deleted = "no", supplier_name = "Corobrik", email = "orders@corobrik.test" });
            Stock stock = (Stock)connect.save(new Stock { deleted = "no", supplier = supplier.id, stock_code = "CB1", rands_brick = 100 });
            RaldeVikCache.getCache().initialize(new Employee { employee_name = "Tester" });
            Jobcard order = (Jobcard)connect.save(new Jobcard { deleted = "no" });
            // Quantity 10 plus wastage 0.5 gives the 10.5 to order, and at rands_brick 100 the
            // price is 10.5 × 100 = 1050.
            Jobs saved = (Jobs)connect.save(new Jobs { deleted = "no", order = order.id, stock = stock.id, stock_code = "CB1(x)", quantity = 10, wastage_quantity = 0.5 });
            // The second job has no id, so it is unsaved and is expected to get no Order_Stock
            // row.
            ArrayList jobs = new ArrayList { saved, new Jobs { stock = stock.id, quantity = 4 } };

            // The dialog is built twice with the same jobs, and the second build must not add
            // another row for the saved job.
            new OrderStock(null, jobs, order);
            new OrderStock(null, jobs, order);

            ArrayList rows = connect.retrieveAll(new Order_Stock(), "WHERE deleted = 'no' AND order_id = " + order.id);
            Order_Stock os = (Order_Stock)Assert.Single(rows);
            Assert.Equal(saved.id, os.job_id);
            Assert.Equal(10.5, os.quantity);
            Assert.Equal(1050, os.price);
            Assert.Equal("Corobrik", os.supplier);
            // The supplier name and email are taken from the stock's supplier row.
            Assert.Equal("orders@corobrik.test", os.emailadress);
            // A new row starts as not yet ordered (0).
            Assert.Equal(0, os.ordered);
        }
    }
}
