/*
 * Unit tests for the parts the generator is built from: the device-walk patterns, the power-supply
 * counter with its resource data, header and table records as HexFile reads them back, and the
 * two-stylesheet normalizer. Walk turns a pattern's stride list into visited cells. LegacyTable
 * builds a one-module sign, so its table cells come out in address order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace MagicTT.Tests
{
    public class PatternTests
    {
        // Walks the strides of a 2x2-cell device pattern over a wall 12 high (8 wide unless given)
        // from a start cell and returns the cells visited.
        private static List<(int, int)> Walk(Func<CubeSize, CubeSize, PsdlPattern> create, int startX, int startY, int wallWidth = 8)
        {
            PsdlPattern pattern = create(new CubeSize(2, 2), new CubeSize(wallWidth, 12));
            List<(int, int)> visited = new List<(int, int)>();
            int x = startX, y = startY;
            // Each visit is recorded before its stride is added, so the final stride never moves
            // anywhere; the assert after the loop requires it to be zero.
            for (int i = 0; i < pattern.m_nVectorCount; i++)
            {
                visited.Add((x, y));
                x += pattern.GetVectors()[i].X;
                y += pattern.GetVectors()[i].Y;
            }
            Assert.Equal(default(Vector), pattern.GetVectors().Last());
            return visited;
        }

        /// <summary>
        /// Keys used by the InlineData rows; each constructor takes the device size first, then the
        /// wall size.
        /// </summary>
        private static readonly Dictionary<string, Func<CubeSize, CubeSize, PsdlPattern>> gridPatterns = new Dictionary<string, Func<CubeSize, CubeSize, PsdlPattern>>
        {
            ["snake"] = (d, p) => new SnakePattern(d, p),
            ["row by row"] = (d, p) => new RowByRowPattern(d, p),
            ["zigzag"] = (d, p) => new ZigZagPattern(d, p),
            ["vertical zigzag"] = (d, p) => new VerticalZigZagPattern(d, p),
            ["hd16"] = (d, p) => new HD16Pattern(d, p),
        };

        /// <summary>
        /// Every pattern starts at (0,0) except hd16, which starts at (6,2), the cell the HD16 test
        /// below shows it visits first.
        /// </summary>
        [Theory]
        [InlineData("snake", 0, 0)]
        [InlineData("row by row", 0, 0)]
        [InlineData("zigzag", 0, 0)]
        [InlineData("vertical zigzag", 0, 0)]
        [InlineData("hd16", 6, 2)]
        public void GridPatternVisitsEveryDeviceOnce(string name, int startX, int startY)
        {
            List<(int X, int Y)> visited = Walk(gridPatterns[name], startX, startY);

            // An 8 by 12 wall holds 4 * 6 = 24 devices of 2 by 2, and the next assert keeps every
            // visit inside the wall on even coordinates, so 24 distinct cells means every device
            // was reached.
            Assert.Equal(24, visited.Distinct().Count());
            Assert.All(visited, c => Assert.True(c.X >= 0 && c.X < 8 && c.Y >= 0 && c.Y < 12 && c.X % 2 == 0 && c.Y % 2 == 0));
        }

        /// <summary>
        /// With three devices to a row, visit i must sit at x = 2 * (i % 3), e.g. visit 4 at x = 2.
        /// Zigzag rows therefore run left to right just as in row by row, and the spare column 6 is
        /// never visited.
        /// </summary>
        [Theory]
        [InlineData("row by row")]
        [InlineData("zigzag")]
        public void EveryRowStartsAtTheFirstColumnOfAWallWithARemainder(string name)
        {
            // a wall 7 wide holds three devices 2 wide, with one column left over
            Assert.All(Walk(gridPatterns[name], 0, 0, 7).Select((c, i) => c.Item1 - 2 * (i % 3)), x => Assert.Equal(0, x));
        }

        [Fact]
        public void HD16TakesRowsFourAtATime()
        {
            List<(int X, int Y)> visited = Walk((d, p) => new HD16Pattern(d, p), 6, 2);

            // Device rows come in the order y 2, 0, 4, 6 and then 10, 8: first a block of four
            // rows (y 0 to 6), then the remaining two.
            Assert.Equal(new[] { 2, 0, 4, 6, 10, 8 }, visited.Select(c => c.Y).Distinct());
            // The first row runs right to left from x 6, while visits 8 to 11, the third row, run
            // left to right.
            Assert.Equal(new[] { 6, 4, 2, 0 }, visited.Take(4).Select(c => c.X));
            Assert.Equal(new[] { 0, 2, 4, 6 }, visited.Skip(8).Take(4).Select(c => c.X));
        }

        [Fact]
        public void LinePatternsRunOneWay()
        {
            // An 8-wide wall holds four devices across and a 12-high wall six down, so east and
            // west make four visits and south and north make six; west and north start at the far
            // end.
            Assert.Equal(new[] { 0, 2, 4, 6 }, Walk((d, p) => new EastPattern(d, p), 0, 0).Select(c => c.Item1));
            Assert.Equal(new[] { 6, 4, 2, 0 }, Walk((d, p) => new WestPattern(d, p), 6, 0).Select(c => c.Item1));
            Assert.Equal(Enumerable.Range(0, 6).Select(i => 2 * i), Walk((d, p) => new SouthPattern(d, p), 0, 0).Select(c => c.Item2));
            Assert.Equal(Enumerable.Range(0, 6).Select(i => 10 - 2 * i), Walk((d, p) => new NorthPattern(d, p), 0, 10).Select(c => c.Item2));
        }
    }

    public class PowerSupplyTests
    {
        private static PSSignResource Resource()
        {
            return new PSSignResource("P10-16X32", "SIGN_RESOURCES.XML");
        }

        [Fact]
        public void CountsRiseAtEachCutoff()
        {
            MagicPowerSupplyCounter counter = new MagicPowerSupplyCounter(32, 64, "STD");
            int[] cutoffs = { 6, 12, 18 };

            // The expected counts fit one supply plus one for each cutoff that n has reached: 5
            // reaches none, 6 and 11 reach the first, 12 reaches two, and 40 reaches all three.
            Assert.Equal(new[] { 1, 2, 2, 3, 4 }, new[] { 5, 6, 11, 12, 40 }.Select(n => counter.GetNeededPSUCount(n, cutoffs, false)));
            // The width cutoffs come from the resource file, where 192 is the first width that
            // needs a second section.
            Assert.Equal(new[] { 1, 2, 4 }, new[] { 191, 192, 600 }.Select(w => counter.GetNumberOfSectionsNeeded(w, Resource().WidthSectionCutoffs)));
            // Only whole modules are counted here; rounding partial modules up would give more
            // than 8.
            Assert.Equal(8, counter.GetModCount(40, 140, Resource().ModSize));
        }

        [Fact]
        public void WidthSplitsIntoWholeModules()
        {
            MagicPowerSupplyCounter counter = new MagicPowerSupplyCounter(32, 640, "STD");
            PSSignResource resource = Resource();

            // Each width splits into whole 32-wide modules. 256 in two is 4 modules each. 288 in
            // two would be 4.5 modules each, so it becomes 4 and 5 modules. For 640 in four, the
            // two 64-wide filler sections leave 512, which halves to 256 and 256.
            Assert.Equal(new[] { 128, 128 }, counter.GetWidthSectionArray(256, 2, resource, false));
            // half a module over: one section a module short, one a module long
            Assert.Equal(new[] { 128, 160 }, counter.GetWidthSectionArray(288, 2, resource, false));
            // four sections: two filler sections at the end, the rest split in two
            Assert.Equal(new[] { 256, 256, 64, 64 }, counter.GetWidthSectionArray(640, 4, resource, false));
            // series-wired modules on a single-section sign keep one section of the whole width
            resource.ModType = "12EV";
            // ModType is changed only on this instance, since Resource builds a new one on each
            // call. 48 is a module and a half, yet the single section keeps the exact width.
            Assert.Equal(new[] { 48 }, counter.GetWidthSectionArray(48, 1, resource, true));
        }

        [Fact]
        public void ResourceReadsTheSignType()
        {
            PSSignResource resource = Resource();

            Assert.Equal(new[] { 32, 32 }, resource.HeightSectionSizes[64]);
            Assert.Equal(16, resource.ModSize.Height);
            Assert.Equal(32, resource.ModSize.Width);
            Assert.Equal(2, resource.PSExceptionList.Single(e => e.Height == 48 && e.Width == 96).PSUsNeeded);
        }
    }

    public class RecordTests
    {
        [Theory]
        [InlineData(0x12)]
        [InlineData(0x112)]
        public void HeaderRecordsCarryCountWordAndChecksum(int start)
        {
            // A port header is 14 words, and SetAddress moves the running address past them. A
            // start of 0x112 exercises both address bytes and ends at 0x120.
            PortHeader port = new PortHeader { Port = 1, MLCs = 3, OutputEnabled = true };
            int address = start;
            port.SetAddress(ref address);
            MemoryStream stream = new MemoryStream();
            port.Write(stream);

            // Write ends the record with a carriage return, which is trimmed so that Parse sees
            // one bare record.
            HexFile.Record record = HexFile.Parse(System.Text.Encoding.ASCII.GetString(stream.ToArray()).TrimEnd('\r'));
            Assert.Equal((14, start, 7), (record.Length, record.Address, record.Type));
            Assert.Equal(start + 14, address);
        }

        /// <summary>
        /// One MOD as large as the DD numbers the cells row by row in order, so the table must read
        /// 0, 1, 2 and onward.
        /// </summary>
        private static HexFile LegacyTable(int width, int height)
        {
            DisplayConfiguration dcf = new DisplayConfiguration();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format("<DD w='{0}' h='{1}'><MOD w='{0}' h='{1}'/></DD>", width, height));
            dcf.translationTable.CreateLegacyTable(doc.DocumentElement);
            MemoryStream stream = new MemoryStream();
            dcf.Write(stream);
            return new HexFile(stream.ToArray());
        }

        [Fact]
        public void TableRecordsHoldAtMost255Cells()
        {
            HexFile hex = LegacyTable(40, 16);
            // 640 cells split into records of at most 255: 255, 255 and 130. Each record's address
            // counts cells, not bytes.
            Assert.Equal(new[] { 255, 255, 130 }, hex.Records.Where(r => r.Type == 0).Select(r => r.Length));
            Assert.Equal(new[] { 0, 255, 510 }, hex.Records.Where(r => r.Type == 0).Select(r => r.Address));
            Assert.Equal(Enumerable.Range(0, 640), hex.Table);
            // a table of fewer than 255 cells is one whole record
            Assert.Equal(Enumerable.Range(0, 20), LegacyTable(10, 2).Table);
        }

        [Fact]
        public void TableGoesOnPastThe16BitAddressBoundary()
        {
            // cell 65535 is the last of a row of 255
            HexFile hex = LegacyTable(255, 258);
            // 255 * 258 = 65790 cells run past 65536, so the type-4 records must give the upper
            // address 0 and then 1, in that order.
            Assert.Equal(Enumerable.Range(0, 255 * 258), hex.Table);
            Assert.Equal(new[] { 0, 1 }, hex.Records.Where(r => r.Type == 4).Select(r => (r.Data[0] << 8) | r.Data[1]));
        }
    }

    public class NormalizerTests
    {
        private static string Stylesheet(string name)
        {
            // Each stylesheet is copied from the test output folder into the temp folder under a
            // "tests-" prefix, overwriting any earlier copy, and the normalizer gets that temp
            // path.
            string path = Path.Combine(Path.GetTempPath(), "tests-" + name + ".xslt");
            File.Copy(Path.Combine(AppContext.BaseDirectory, name + ".xslt"), path, true);
            return path;
        }

        [Fact]
        public void FillersExpandAfterReferencesAndInheritance()
        {
            XmlDocument doc = new XmlDocument();
            // A 6-wide sign holds a row whose filler refers to a 2-wide cell resource and uses
            // pattern E.
            doc.LoadXml(
                "<SIGN h='4' w='6'><RES><CELL.RESOURCE id='c' h='1' w='2'><LED.VERBOSE/></CELL.RESOURCE></RES>" +
                "<ROW.VERBOSE h='2'><CELL.FILLER ref='c' pattern='E'/></ROW.VERBOSE></SIGN>");

            new PsdlNormalizer(Stylesheet("SuperXmlInheritor"), Stylesheet("SuperXmlExpander")).Normalize(doc);

            XmlElement row = (XmlElement)doc.SelectSingleNode("/SIGN/ROW.VERBOSE");
            // The row inherits w = 6 from the sign. The filler becomes 6 / 2 = 3 cells that step
            // 2,0 east, with a zero stride on the last cell, and each LED inherits its cell's
            // width of 2.
            Assert.Equal("6", row.GetAttribute("w"));
            Assert.Null(row.SelectSingleNode("CELL.FILLER"));
            Assert.Equal(new[] { "2,0", "2,0", "0,0" }, row.SelectNodes("CELL.VERBOSE").Cast<XmlElement>().Select(e => e.GetAttribute("next")));
            Assert.All(row.SelectNodes("CELL.VERBOSE/LED.VERBOSE").Cast<XmlElement>(), e => Assert.Equal("2", e.GetAttribute("w")));
        }

        [Fact]
        public void MissingStylesheetIsRefused()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SIGN/>");
            // A first stylesheet path that does not exist gives ArgumentException.
            Assert.Throws<ArgumentException>(() => new PsdlNormalizer("none.xslt", Stylesheet("SuperXmlExpander")).Normalize(doc));
        }
    }
}
