/*
 * Holds one employee name paired with one lead id; printBody creates one for each approved job
 * card.
 */
namespace RaldeVik.Reports
{
	class empsLeads
	{
		public int leadId{get;set;}
		public string employee{get;set;}
		public empsLeads()
		{
		}
	}
}
