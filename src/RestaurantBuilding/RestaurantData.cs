/*
 * Holds a restaurant layout as one positional product list plus size and worth. Named properties
 * map slots 0 to 8 to theme, floor, windows, lights, tables, foreground, background, feature and
 * maitre d'. When the list is too short, a getter falls back to the product at the same index of
 * Constants.INTIAL_RESTAURANT_CONFIGURATION, so a partial layout still builds. Setters write into
 * the list directly. RestaurantBuilder reads these properties, writes size while sizing, and
 * checks every activeProducts Id before building.
 */
using System.Collections.Generic;
using Purchasing;
using LANTAVAN.Server;

namespace RestaurantBuilding
{
    /// <summary>
    /// Object used to support RestaurantBuilder, handles the activeProducts list and parings.
    /// </summary>
    public class RestaurantData
    {
        /// <summary>
        /// Creates an instance of restaurant-data.
        /// </summary>
        public RestaurantData(List<RestaurantProduct> rContents, int rSize, int rWorth)
        {
            // Stores the caller's list itself, so changes made through either reference are
            // shared; a null list makes every property throw.
            this.activeProducts = rContents;
            this.size = rSize;
            this.worth = rWorth;
        }

        public RestaurantProduct Theme
        {
            get
            {
                // Slot 0; with an empty list, the default theme is looked up instead.
                if (this.activeProducts.Count > 0)
                {
                    return this.activeProducts[0];
                }
                // The fallback is looked up again on every read and is never stored in
                // activeProducts.
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[0]);
            }
            set
            {
                // Setters index directly, so they throw ArgumentOutOfRangeException when the list
                // is shorter than the slot; the getters' fallback never fills the list.
                this.activeProducts[0] = value;
            }
        }

        public RestaurantProduct Floor
        {
            get
            {
                if (this.activeProducts.Count > 1)
                {
                    return this.activeProducts[1];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[1]);
            }
            set
            {
                this.activeProducts[1] = value;
            }
        }

        public RestaurantProduct Windows
        {
            get
            {
                if (this.activeProducts.Count > 2)
                {
                    return this.activeProducts[2];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[2]);
            }
            set
            {
                this.activeProducts[2] = value;
            }
        }

        public RestaurantProduct Lights
        {
            get
            {
                if (this.activeProducts.Count > 3)
                {
                    return this.activeProducts[3];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[3]);
            }
            set
            {
                this.activeProducts[3] = value;
            }
        }

        public RestaurantProduct Tables
        {
            get
            {
                if (this.activeProducts.Count > 4)
                {
                    return this.activeProducts[4];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[4]);
            }
            set
            {
                this.activeProducts[4] = value;
            }
        }

        public RestaurantProduct Foreground
        {
            get
            {
                if (this.activeProducts.Count > 5)
                {
                    return this.activeProducts[5];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[5]);
            }
            set
            {
                this.activeProducts[5] = value;
            }
        }

        public RestaurantProduct Background
        {
            get
            {
                if (this.activeProducts.Count > 6)
                {
                    return this.activeProducts[6];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[6]);
            }
            set
            {
                this.activeProducts[6] = value;
            }
        }

        /// <summary>
        /// Slot 7; the builder treats an empty feature as no feature, while a non-empty one adds a
        /// chunk.
        /// </summary>
        public RestaurantProduct Feature
        {
            get
            {
                if (this.activeProducts.Count > 7)
                {
                    return this.activeProducts[7];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[7]);
            }
            set
            {
                this.activeProducts[7] = value;
            }
        }

        /// <summary>
        /// Slot 8, so a list needs nine entries before its own maitre d' is used.
        /// </summary>
        public RestaurantProduct MaitreD
        {
            get
            {
                if (this.activeProducts.Count > 8)
                {
                    return this.activeProducts[8];
                }
                return this.GetDefaultproduct(Constants.INTIAL_RESTAURANT_CONFIGURATION[8]);
            }
            set
            {
                this.activeProducts[8] = value;
            }
        }

        /// <summary>
        /// Returns whatever ProductList resolves for the id; builders cast each result and skip a
        /// slot whose cast yields null.
        /// </summary>
        private RestaurantProduct GetDefaultproduct(string id)
        {
            //  This is probably going to affect performance, but we're looking for a default member if we're
            //  empty-handed, so we'll take a hit here instead of anywhere else.
            return ProductList.GetProduct<RestaurantProduct>(id);
        }
        
        /// <summary>
        /// Order is fixed by the properties above; the asset check in RestaurantBuilder walks every
        /// entry, including any beyond slot 8.
        /// </summary>
        public List<RestaurantProduct> activeProducts;
        /// <summary>
        /// Overwritten by RestaurantBuilder with the regular chunk count during each build,
        /// replacing the value passed in.
        /// </summary>
        public int size;
        public int worth;
    }
}
