/*
 * Sizing helpers for a sign built from modules. They count whole modules in an area and turn a
 * count into a number of power supplies or sections using ascending cutoff arrays. They also split
 * a sign's width into sections whose widths are multiples of the module width.
 */
namespace MagicTT
{
    class MagicPowerSupplyCounter
    {
        private int signHeight;
        private int signWidth;
        private string modType;

        public MagicPowerSupplyCounter(int height, int width, string modType) 
        {
            signHeight = height;
            signWidth = width;
            this.modType = modType;
        }

        /// <summary>
        /// Gets the number of power supplies needed for a given mod count
        /// </summary>
        public int GetNeededPSUCount(int modcount, int[] modCutoffs, bool singleSectionSign)
        {
            int returnValue = 0;

            // Returns one plus the index of the first cutoff the count is below, or one plus the
            // array length if there is none. E.g. cutoffs 100, 200 give 1 for 50, 2 for 150 and 3
            // for 250, and an empty array gives 1.
            for (returnValue = 0; returnValue < modCutoffs.Length; returnValue++)
            {
                if (modcount < modCutoffs[returnValue])
                {
                    return returnValue + 1;
                }           
            }
       
            return returnValue + 1;
        }

        /// <summary>
        /// takes in a height,width, and ModSize to calculate number of mods in a sign
        /// </summary>
        public int GetModCount(int height, int width, ModSize modSize)
        {
            // Integer division drops partial modules, e.g. a height of 100 over modules 16 high
            // gives 6 rows.
            int heightInMods = height / modSize.Height;
            int widthInMods = width / modSize.Width;

            return heightInMods * widthInMods;
        }

        public int[] GetWidthSectionArray(int signWidth, int widthSectionCount, PSSignResource resource, bool isSingleSectionDisplay) 
        {
            int[] array = new int[widthSectionCount];

            if (resource.ModType == "12EV") // Toshiba modules due not support parallel wiring on single mod section sign, use two series wired modules setup
            {
                // Places the whole width in the first slot and leaves the other slots at zero.
                if (isSingleSectionDisplay && signWidth <= 336)
                {
                    array[0] = signWidth;
                    return array;
                }
            }
            
            if (widthSectionCount == 4)
            {
                int fillerSectionWidth = 0;

                // Note, first two sections are at maximum
                for (int i = 2; i < widthSectionCount; i++)
                {
                    array[i] = resource.WidthFiller;
                    fillerSectionWidth += resource.WidthFiller;
                }

                // The two filler sections take WidthFiller each. The remaining width is split by a
                // recursive call with a count of two, which goes through the same checks.
                int[] firstTwoSectionsArray = GetWidthSectionArray(signWidth - fillerSectionWidth, 2, resource, isSingleSectionDisplay);

                for (int i = 0; i < 2; i++)
                {
                    array[i] = firstTwoSectionsArray[i];
                }
            }
            else
            {
                int sectionWidth = signWidth / widthSectionCount;

                // Equal split when the even share is a whole number of modules. Otherwise the
                // remainder picks the split, e.g. width 96, count 2, module 32 gives a share of 48
                // and a remainder of 16, so 32 and 64.
                if (sectionWidth % resource.ModSize.Width == 0)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        array[i] = sectionWidth;
                    }
                }
                else if (sectionWidth % resource.ModSize.Width == resource.ModSize.Width / 2)
                {
                    array[0] = FindNextSmallest(sectionWidth, resource.ModSize.Width);
                    array[1] = FindNextBiggest(sectionWidth, resource.ModSize.Width);
                }
                else if (sectionWidth % resource.ModSize.Width == resource.ModSize.Width / 3)
                {
                    // With a remainder of a third, module 48 and share 64 give 48, 48 and 96. With
                    // a remainder of two thirds, share 80 gives 48, 96 and 96. Any other remainder
                    // leaves the array all zero.
                    array[0] = FindNextSmallest(sectionWidth, resource.ModSize.Width);
                    array[1] = FindNextSmallest(sectionWidth, resource.ModSize.Width);
                    array[2] = FindNextBiggest(sectionWidth, resource.ModSize.Width);
                }
                else if (sectionWidth % resource.ModSize.Width == resource.ModSize.Width * 2 / 3)
                {
                    array[0] = FindNextSmallest(sectionWidth, resource.ModSize.Width);
                    array[1] = FindNextBiggest(sectionWidth, resource.ModSize.Width);
                    array[2] = FindNextBiggest(sectionWidth, resource.ModSize.Width);
                }
             }

            return array;
        }

        public int FindNextSmallest(int value, int modSize) 
        {
            return (value / modSize) * modSize;
        }

        public int FindNextBiggest(int value, int modSize) 
        {
            // Steps to the next multiple above even when the value already is one, e.g. 64 with 32
            // gives 96.
            return ((value / modSize) + 1) * modSize;
        }
    
        public int GetNumberOfSectionsNeeded(int size, int[] cutoffArray)
        {
            int returnValue = 0;

            // Same cutoff rule as GetNeededPSUCount.
            for (returnValue = 0; returnValue < cutoffArray.Length; returnValue++)
            {
                if (size < cutoffArray[returnValue])
                {
                    return returnValue + 1;
                }           
            }

            return returnValue + 1;
        }
    }
}
