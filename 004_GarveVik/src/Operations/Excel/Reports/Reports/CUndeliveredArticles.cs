/*
 * Defines a report page listing the order rows of the operator's company that have a delivery date
 * and fewer units delivered than ordered. It shows customer names, quantities, price, and ordered
 * and delivered totals, narrowed by article number and delivery date range.
 */
using System;

namespace GarveVik.Operations.Excel.Reports.Reports
{
    class CUndeliveredArticles : CReport
    {
        public CUndeliveredArticles()
        {
            var Page = AddPage("Olevererade Artiklar");
            // With the sum row on, headers sit in row 1, SUM formulas in row 2 and data from row
            // 3. The filter lands in row 3 and, with twelve columns, in column 14.
            Page.SumRow = true;
            Page.DisplayFilter = true;
            Page.FilterRowOffset = 2;
            Page.FilterColumnOffset = -2;

            Page.AddColumn("LeveransDatum", "O.tfLeveransdatum", -1);
            Page.AddColumn("OrderNr", "O.tfOrderNr", -1);
            Page.AddColumn("KundNr", "O.tfKundNr", -1);
            Page.AddColumn("KundNamn", "C.tfNamn", -1);
            Page.AddColumn("KundNamn2", "C.tfNamn2", -1);
            Page.AddColumn("ArtikelNr", "R.tfArtikelNr", -1);
            Page.AddColumn("Benämning", "R.tfBenamning", -1);
            Page.AddColumn("Antal beställda", "R.tfAntalEnheterBest", 0);
            Page.AddColumn("Antal levererade", "R.tfAntalEnheterLev", 0);
            Page.AddColumn("Pris", "R.tfPris", 2);
            // Only these two total columns are SumDown, so only they get a formula in the sum row.
            Page.AddColumn("Summa beställda (exkl)", "R.tfAntalEnheterBest * R.tfPris", 2, ESumFormula.SumDown, "");
            Page.AddColumn("Summa levererade (exkl)", "R.tfAntalEnheterLev * R.tfPris", 2, ESumFormula.SumDown, "");

            Page.BuildQuery = (Query, Filter) =>
            {
                Query.AddTable("OrderHuvud AS O");
                Query.AddTable("OrderRad AS R", "INNER JOIN", "O.tfOrderNr = R.tfOrderNr AND O.tfFtgID = R.tfFtgID");
                // The customer join matches customer number to tfID and, unlike the order row
                // join, has no company condition.
                Query.AddTable("regForetag AS C", "INNER JOIN", "O.tfKundNr = C.tfID");

                Query.AddCondition("O.tfFtgID = " + Operator.CompanyId);
                Query.AddCondition("O.tfLeveransdatum IS NOT NULL");
                Query.AddCondition("R.tfAntalEnheterLev < R.tfAntalEnheterBest");

                // Single quotes are doubled so the article text stays inside the LIKE literal.
                if (Filter.ArticleNr != null)
                    Query.AddCondition("R.tfArtikelNr LIKE '%" + Filter.ArticleNr.Replace("'", "''") + "%'");

                if (Filter.FromDate.HasValue)
                    Query.AddCondition(Operator.DatabaseSyntax.DateGreaterThanOrEqual("O.tfLeveransdatum", Filter.FromDate.Value));

                if (Filter.ToDate.HasValue)
                    Query.AddCondition(Operator.DatabaseSyntax.DateLessThanOrEqual("O.tfLeveransdatum", Filter.ToDate.Value));

                Query.AddOrder("O.tfLeveransdatum ASC");
                Query.AddOrder("O.tfOrderNr ASC");
                Query.AddOrder("R.tfID ASC");
            };
        }
    }
}
