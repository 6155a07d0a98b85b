/*
 * Holds one inventory line: article number, name, amount as a double and price as a decimal, all
 * of them settable after construction.
 */
using Alvimex;

namespace GarveVik.Operations.Olf.Printer {
    internal class CInventoryRow {
        public CInventoryRow(string ArticleNr, string ArticleName, double Amount, decimal Price) {
            this.ArticleNr = ArticleNr;
            this.ArticleName = ArticleName;
            this.Amount = Amount;
            this.Price = Price;
        }

        public string ArticleNr {
            get;
            set;
        }

        public string ArticleName {
            get;
            set;
        }

        public double Amount {
            get;
            set;
        }

        public decimal Price {
            get;
            set;
        }
    }
}
