/*
 * Runs MagicTT.GenerateM4TT and GenerateLegacyTT end to end against SIGN_RESOURCES.XML and reads
 * their output back through HexFile. The tests check table cells, header words, and the refusal of
 * bad input. Arguments builds a valid request, which each test then alters, and test
 * parallelization is turned off for the whole assembly.
 */
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagicTT.Tests
{
    public class GenerateTests
    {
        /// <summary>
        /// One face gets port "0" and more faces get "0 1"; the resource path is relative, so the
        /// file must be in the working directory.
        /// </summary>
        private static TTArguments Arguments(int height, int width, int faces)
        {
            return new TTArguments
            {
                Author = "tests",
                SignHeight = height,
                SignWidth = width,
                NumFaces = faces,
                ModuleName = "P10-16X32",
                ResourcesFilePath = "SIGN_RESOURCES.XML",
                PrimaryPort = faces == 1 ? "0" : "0 1",
                SecondaryPort = ""
            };
        }

        [Theory]
        [InlineData(32, 64, 1)]
        [InlineData(96, 128, 2)]
        public void M4TableGivesEveryPixelItsOwnPlace(int height, int width, int faces)
        {
            HexFile hex = new HexFile(MagicTT.GenerateM4TT(Arguments(height, width, faces)));

            // The cells must be a permutation of 0 to height*width-1, e.g. 2048 distinct addresses
            // for 32 by 64.
            Assert.Equal(Enumerable.Range(0, height * width), hex.Table.OrderBy(v => v));
            int[] general = hex.Words(7)[0];
            // Words 5 and 6 of the first type-7 record hold the last row and column index, 31 and
            // 63 in the first case.
            Assert.Equal(new[] { height - 1, width - 1 }, general.Skip(5).Take(2));
            // one port record and one node record per face
            Assert.Equal(faces, hex.Words(7).Count(w => w.Length == 14 && w[0] == 13) - 1);
            // The line above counts 14-word records that start with 13 and drops one, because the
            // first such record is not a port record (Skip(1) below assumes the same). Records
            // longer than 14 words are the node records with their appended MLC words.
            Assert.Equal(faces, hex.Words(7).Count(w => w.Length > 14));
        }

        [Fact]
        public void EveryPortCarriesItsPowerSupplyCount()
        {
            TTArguments args = Arguments(96, 256, 1);
            args.PrimaryPort = "0 1";
            HexFile hex = new HexFile(MagicTT.GenerateM4TT(args));

            // Word 1 is the port number and word 13 the supply count, and both ports must get the
            // same positive count.
            int[][] ports = hex.Words(7).Where(w => w.Length == 14 && w[0] == 13).Skip(1).ToArray();
            Assert.Equal(new[] { 0, 1 }, ports.Select(w => w[1]));
            Assert.True(ports[0][13] > 0);
            Assert.Equal(ports[0][13], ports[1][13]);
        }

        [Fact]
        public void LegacyTableFillsTheTemplate()
        {
            HexFile hex = new HexFile(MagicTT.GenerateLegacyTT("sign", 32, 96, 16, 32, "ED1016.1", 2, "tests"));

            Assert.Equal(Enumerable.Range(0, 32 * 96), hex.Table.OrderBy(v => v));
            // the first row runs through the first module, then the second
            Assert.Equal(new[] { 0, 1 }, hex.Table.Take(2));
            // Cell 32 is the first cell of the second module, numbered after the 16 * 32 = 512
            // cells of the first.
            Assert.Equal(16 * 32, hex.Table[32]);
        }

        [Fact]
        public void LegacyTableRefusesASignWithoutTemplate()
        {
            // A height of 48 has no template, which gives ArgumentException rather than
            // MagicTTException.
            Assert.Throws<System.ArgumentException>(() => MagicTT.GenerateLegacyTT("sign", 48, 96, 16, 32, "ED1016.1", 1, "tests"));
        }

        [Fact]
        public void UnknownHeightIsNamed()
        {
            MagicTTException e = Assert.Throws<MagicTTException>(() => MagicTT.GenerateM4TT(Arguments(40, 64, 1)));
            Assert.Contains("40", e.Message);
        }

        [Theory]
        [InlineData(0, 64, 1, "P10-16X32", "SIGN_RESOURCES.XML")]
        [InlineData(32, 64, 2, "P10-16X32", "SIGN_RESOURCES.XML")]
        [InlineData(32, 64, 1, "", "SIGN_RESOURCES.XML")]
        [InlineData(32, 64, 1, "P10-16X32", "missing.xml")]
        [InlineData(32, 64, 1, "NO-SUCH-MODULE", "SIGN_RESOURCES.XML")]
        public void BadArgumentsAreRefused(int height, int width, int faces, string module, string path)
        {
            // Arguments gets one face, so its port string is "0". The rows then refuse a zero
            // height, two faces on that one port, an empty module name, a missing file, and a
            // module absent from the resource file.
            TTArguments args = Arguments(height, width, 1);
            args.NumFaces = faces;
            args.ModuleName = module;
            args.ResourcesFilePath = path;
            Assert.Throws<MagicTTException>(() => MagicTT.GenerateM4TT(args));
        }
    }
}
