/*
 * One cross-shopping row with three cross-shopper counts and three top cross-shop counts, and with
 * the totals held as doubles. Date is a long, paired with a ready-made DateString.
 */
namespace TormeTo.ViewModel
{
    public class CrossShopVM
    {
        public long Date { get; set; }
        public string DateString { get; set; }
        public int ValueIn { get; set; }
        public int CrossShopper1 { get; set; }
        public int CrossShopper2 { get; set; }
        public int CrossShopper3 { get; set; }
        public int TopCrossShop1 { get; set; }
        public int TopCrossShop2 { get; set; }
        public int TopCrossShop3 { get; set; }
        public double TotalCrossShopper { get; set; }
        public double NonCrossShopper { get; set; }
    }
}
