/*
 * Exercises MYSQL_connect against an empty test database: saving, reading rows back with raw SQL
 * fragments, and the count, sum and existence helpers. The constructor resets every table before
 * each test. card() saves job cards with chosen metres and prices, so each sum can be traced by
 * hand.
 */
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using System.Collections;
using Xunit;

namespace RaldeVik.Tests
{
    public class DataLayerTests
    {
        private readonly MYSQL_connect connect = new MYSQL_connect();

        public DataLayerTests()
        {
            TestDb.Reset();
        }

        private Jobcard card(string surname, int complete, double salvage, double actual, double contract)
        {
            Jobcard jc = new Jobcard { surname = surname, complete = complete, deleted = "no", salvage_metres = salvage, actual_metres = actual, contract_price = contract };
            return (Jobcard)connect.save(jc);
        }

        [Fact]
        public void SaveInsertsThenUpdatesTheSameObject()
        {
            // The first save inserts and sets id and created on this same instance; the second
            // save, with id now set, updates that row instead of adding another.
            Payments payment = new Payments { jobcard = 7, amount = 150.5 };
            object saved = connect.save(payment);
            Assert.Same(payment, saved);
            Assert.True(payment.id > 0);
            // created holds a timestamp packed as digits, so a fourteen-digit comparison checks
            // that it was filled in.
            Assert.True(payment.created > 20000101000000);
            payment.amount = 200;
            connect.save(payment);
            ArrayList rows = connect.retrieveAll(new Payments(), "WHERE jobcard = 7");
            Assert.Single(rows);
            Assert.Equal(200, ((Payments)rows[0]).amount);
            // The update leaves created as it was at insert.
            Assert.Equal(payment.created, ((Payments)rows[0]).created);
            // a null string is stored as '' so the code's deleted = '' filters find it
            Assert.Single(connect.retrieveAll(new Payments(), "WHERE deleted = '' AND employee = ''"));
        }

        [Fact]
        public void FragmentsAreUsedVerbatimAndAggregatesFollowTheKind()
        {
            card("Smith", 0, 10, 100, 1000);
            card("Jones", 1, 20, 200, 2000);
            card("Adams", 0, 30, 300, 3000);
            // The fragment is appended exactly as written, including ORDER BY, whether or not it
            // starts with a space.
            ArrayList rows = connect.retrieveAll(new Jobcard(), " WHERE surname = 'Smith' OR complete = 1 ORDER BY surname");
            Assert.Equal(new[] { "Jones", "Smith" }, new[] { ((Jobcard)rows[0]).surname, ((Jobcard)rows[1]).surname });
            Assert.Empty(connect.retrieveAll(new Jobcard(), "WHERE surname = 'Nobody'"));
            Assert.Equal(2, connect.getCountOforders(new Jobcard(), "WHERE complete = 0"));
            // The last argument picks what is summed over the two open cards: 1 sums salvage
            // metres (10+30=40), 1000 sums actual metres (100+300=400), and 0 sums contract price
            // (1000+3000=4000).
            Assert.Equal(40, connect.getSumOfMetres(new Jobcard(), "WHERE complete = 0", 1));
            Assert.Equal(400, connect.getSumOfMetres(new Jobcard(), "WHERE complete = 0", 1000));
            Assert.Equal(4000, connect.getSumOfMetres(new Jobcard(), "WHERE complete = 0", 0));
            // When no rows match, the sum is 0 rather than an error.
            Assert.Equal(0, connect.getSumOfMetres(new Jobcard(), "WHERE complete = 5", 0));
            Assert.True(connect.CheckTrue(new Jobcard(), "WHERE surname = 'Adams'"));
            Assert.False(connect.CheckTrue(new Jobcard(), "WHERE surname = 'Nobody'"));
        }

        [Fact]
        public void TestConnectionFailsWithoutThrowingWhenNothingListens()
        {
            Assert.True(connect.testConnection());
            string port = Properties.Settings.Default.port;
            // With the port set to 1 the connection fails, and testConnection is expected to
            // return false instead of throwing.
            Properties.Settings.Default["port"] = "1";
            try
            {
                Assert.False(connect.testConnection());
            }
            finally
            {
                // The port is restored in finally because the settings object is shared by every
                // test.
                Properties.Settings.Default["port"] = port;
            }
        }
    }
}
