/*
 * Records a dashboard card's name with its default position and its current position as integers.
 */
using Newtonsoft.Json;

namespace CrossCarrier.Model
{
    public class DashBoardCardOrder
    {
        public DashBoardCardOrder() { }
        /// <summary>
        /// The presentOrder argument is stored in cardUpdatedOrder.
        /// </summary>
        public DashBoardCardOrder(string name , int defaultOrder , int presentOrder) 
        {
            this.cardName = name;
            this.cardDefaultOrder = defaultOrder;
            this.cardUpdatedOrder = presentOrder;
        }
        public string cardName { get; set; }
        public int cardDefaultOrder { get; set; }
        public int cardUpdatedOrder { get; set; }
    }
}
