/*
 * Defines the sales history report as one page listing the invoice rows of the operator's company.
 * Each row shows invoice date and number, customer, article, quantity, unit price and line total,
 * narrowed by the filter's article number and invoice date range.
 */
using System;

namespace GarveVik.Operations.Excel.Reports.Reports
{
    class CSalesHistory : CReport
    {
        public CSalesHistory()
        {
            var Page = AddPage("Försäljningshistorik");
            // The filter goes to row 3 and, with nine columns, to column 11, two columns right of
            // the data.
            Page.DisplayFilter = true;
            Page.FilterRowOffset = 2;
            Page.FilterColumnOffset = -2;

            Page.AddColumn("FakturaDatum", "I.tfFakturadatum", -1);
            Page.AddColumn("FakturaNr", "I.tfFakturaNr", -1);
            Page.AddColumn("KundNr", "I.tfKundId", -1);
            Page.AddColumn("KundNamn", "I.tfKundnamn", -1);
            Page.AddColumn("ArtikelNr", "R.tfArtikelnr", -1);
            Page.AddColumn("Benämning", "R.tfBeskrv", -1);
            Page.AddColumn("Antal", "R.tfAntalenheterlev", 0);
            Page.AddColumn("Pris", "R.tfPrisperenhet", 2);
            // The field is an SQL expression, quantity times unit price, and -1 leaves it
            // unrounded.
            Page.AddColumn("Summa (exkl)", "R.tfAntalenheterlev * R.tfPrisperenhet", -1);

            Page.BuildQuery = (Query, Filter) =>
            {
                Query.AddTable("Faktura AS I");
                Query.AddTable("FakturaRad AS R", "INNER JOIN", "I.tfFakturaNr = R.tfFakturanr AND I.tfFtgID = R.tfFtgID");

                Query.AddCondition("I.tfFtgID = " + Operator.CompanyId);
                Query.AddCondition("I.tfFakturadatum IS NOT NULL");

                // Substring match on article number; single quotes are doubled so they stay inside
                // the SQL literal. Both date bounds are inclusive.
                if (Filter.ArticleNr != null)
                    Query.AddCondition("R.tfArtikelnr LIKE '%" + Filter.ArticleNr.Replace("'", "''") + "%'");

                if (Filter.FromDate.HasValue)
                    Query.AddCondition(Operator.DatabaseSyntax.DateGreaterThanOrEqual("I.tfFakturadatum", Filter.FromDate.Value));

                if (Filter.ToDate.HasValue)
                    Query.AddCondition(Operator.DatabaseSyntax.DateLessThanOrEqual("I.tfFakturadatum", Filter.ToDate.Value));

                Query.AddOrder("I.tfFakturadatum ASC");
                Query.AddOrder("I.tfFakturaNr ASC");
                Query.AddOrder("R.tfFakturaradsnr ASC");
            };

        }
    }
}
