/*
 * Seeds three days of size history for master, then finds each chart's inline PNG, decodes it by
 * hand and counts pure red pixels in its left half. Reports and master's DatabaseDetail must show
 * more than 20 such pixels, and model's chart must show none.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The size trends drawn by the chart stand-in follow the repository's history columns.</summary>
public class ChartTests : IClassFixture<InstancePagesFixture>
{
    const string History = "UPDATE [Database] SET TotalSizeMBDay30 = 900, TotalSizeMBDay29 = 700, TotalSizeMBDay28 = 800 " +
                           "WHERE InstanceName = 'LOCALHOST' AND DatabaseName = 'master'";

    [Fact]
    public async Task Reports_draws_the_30_day_total_size_line_from_the_history()
    {
        Repo.Sql(History);
        using var ann = await Dba.Admin("Reports.aspx");
        Assert.True(RedPixelsOnTheLeft(ann.Html, "chtDay") > 20);
    }

    [Fact]
    public async Task DatabaseDetail_draws_the_database_history_and_empty_axes_without_history()
    {
        Repo.Sql(History);
        using var ann = await Dba.Admin("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=master");
        Assert.True(RedPixelsOnTheLeft(ann.Html, "chtDay") > 20);

        await ann.Get("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=model");
        Assert.Equal(0, RedPixelsOnTheLeft(ann.Html, "chtDay"));
    }

    /// <summary>Pure red (the TotalSizeMB series) in the left half of the chart's PNG: days 30 to 16.</summary>
    static int RedPixelsOnTheLeft(string html, string chart)
    {
        // There are two alternatives because the id attribute may come before or after src;
        // whichever group matched holds the base64.
        var src = Regex.Match(html, "<img[^>]*id=\"[^\"]*" + chart + "\"[^>]*src=\"data:image/png;base64,([^\"]+)\"|<img[^>]*src=\"data:image/png;base64,([^\"]+)\"[^>]*id=\"[^\"]*" + chart + "\"");
        Assert.True(src.Success, chart + " has no image");
        byte[] png = Convert.FromBase64String(src.Groups[1].Success ? src.Groups[1].Value : src.Groups[2].Value);
        // Width and height follow the 8-byte signature and the IHDR length and type; colour type 6
        // means RGBA, and anything else is read as 3-byte RGB.
        int width = ReadInt(png, 16), height = ReadInt(png, 20), bpp = png[25] == 6 ? 4 : 3;
        var idat = new MemoryStream();
        // Each chunk is length, type, data and CRC, hence length plus 12 to reach the next; IDAT
        // data is joined before it is inflated.
        for (int at = 8; at < png.Length; at += ReadInt(png, at) + 12)
            if (png[at + 4] == 'I' && png[at + 5] == 'D' && png[at + 6] == 'A' && png[at + 7] == 'T')
                idat.Write(png, at + 8, ReadInt(png, at));
        idat.Position = 0;
        var raw = new MemoryStream();
        new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
        byte[] data = raw.ToArray();
        int stride = width * bpp, red = 0;
        byte[] previous = new byte[stride], row = new byte[stride];
        for (int y = 0; y < height; y++)
        {
            // Every scanline starts with its filter byte, so a row takes stride plus 1 bytes.
            int filter = data[y * (stride + 1)];
            for (int x = 0; x < stride; x++)
            {
                int a = x >= bpp ? row[x - bpp] : 0, b = previous[x], c = x >= bpp ? previous[x - bpp] : 0;
                int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                // These are the PNG filters None, Sub, Up, Average and Paeth, with a, b and c as
                // the left, above and upper-left bytes; the byte cast wraps the sum mod 256.
                int predictor = filter switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => pa <= pb && pa <= pc ? a : pb <= pc ? b : c, _ => 0 };
                row[x] = (byte)(data[y * (stride + 1) + 1 + x] + predictor);
            }
            // Only the first width/2 pixels of each row are checked for exactly 255, 0, 0.
            for (int x = 0; x < width / 2; x++)
                if (row[x * bpp] == 255 && row[x * bpp + 1] == 0 && row[x * bpp + 2] == 0) red++;
            (previous, row) = (row, previous);
        }
        return red;
    }

    static int ReadInt(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
}
