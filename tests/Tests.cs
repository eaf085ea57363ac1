/*
 * Pins the behaviour of the LORLEVEX helpers with xUnit. It covers configuration lookups, the date
 * converter's default and custom formats, enum descriptions, exception unwrapping and CSV error
 * text, person-ID checks, lenient number parsing and MD5 hashing. The nested types give the
 * converter and the description lookup attributes to read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using LORLEVEX;
using Newtonsoft.Json;
using Xunit;

public class Tests
{
    enum Color { [Description("bright red")] Red, Blue }
    enum Size : byte { [Description("small")] S = 1, [Description("large")] L = 2 }
    class Thai { [JsonConverter(typeof(CustomDateTimeConverter))] public DateTime At { get; set; } }
    class Iso { [JsonConverter(typeof(CustomDateTimeConverter), "yyyy-MM-dd")] public DateTime At { get; set; } }
    class Row { public int Id { get; set; } public string Name { get; set; } }

    [Fact]
    public void ConfigReaderGetsValuesAndPaths()
    {
        Assert.Equal("tests", ConfigReader.Get("Name"));
        // A colon separates nested keys, so this reads Host inside the Database section. An absent
        // key yields null instead of throwing.
        Assert.Equal("localhost", ConfigReader.Get("Database:Host"));
        Assert.Null(ConfigReader.Get("Missing"));
    }

    [Fact]
    public void ConfigReaderGetsArrayInFileOrder()
    {
        Assert.Equal(new[] { "alpha", "beta", "gamma" }, ConfigReader.GetArray("Hosts"));
        // A missing array comes back empty, not null.
        Assert.Empty(ConfigReader.GetArray("Missing"));
    }

    [Fact]
    public void DefaultConverterWritesThaiDates()
    {
        var at = new DateTime(2024, 3, 5, 14, 30, 0);
        string json = JsonConvert.SerializeObject(new Thai { At = at });
        // With no format argument the converter writes day/month/year with the Buddhist-era year,
        // so 2024 becomes 2567, followed by a 24-hour time. Reading the text back must give the
        // same DateTime.
        Assert.Equal("{\"At\":\"05/03/2567 14:30:00\"}", json);
        Assert.Equal(at, JsonConvert.DeserializeObject<Thai>(json).At);
    }

    [Fact]
    public void FormatConverterUsesItsFormat()
    {
        string json = JsonConvert.SerializeObject(new Iso { At = new DateTime(2024, 3, 5) });
        Assert.Equal("{\"At\":\"2024-03-05\"}", json);
        // The converter's constructor argument replaces the default format for both writing and
        // reading.
        Assert.Equal(new DateTime(2024, 3, 5), JsonConvert.DeserializeObject<Iso>(json).At);
    }

    [Fact]
    public void GetDescriptionReadsAttribute()
    {
        Assert.Equal("bright red", Color.Red.GetDescription());
        // Size is backed by byte, so the lookup does not rely on an int-backed enum.
        Assert.Equal("large", Size.L.GetDescription());
        Assert.Null(Color.Blue.GetDescription());
        // A member with no Description attribute gives null, and so does a plain int.
        Assert.Null(5.GetDescription());
    }

    [Fact]
    public void GetInnermostExceptionFindsDeepest()
    {
        var inner = new InvalidOperationException();
        Assert.Same(inner, new Exception("a", new Exception("b", inner)).GetInnermostException());
        Assert.Same(inner, inner.GetInnermostException());
        Assert.Throws<ArgumentNullException>(() => ((Exception)null).GetInnermostException());
    }

    [Fact]
    public void GetCsvExceptionInfoDescribesBadField()
    {
        using var csv = new CsvReader(new StringReader("Id,Name\n1,a\nx,b\n"), CultureInfo.InvariantCulture);
        var ex = Assert.ThrowsAny<CsvHelperException>(() => csv.GetRecords<Row>().ToList());
        string nl = Environment.NewLine, info = ex.GetCsvExceptionInfo();
        // The header counts as row 1, so the bad line x,b is row 3. Index 0 is its Id column,
        // which cannot become an int.
        Assert.StartsWith("Error in Row : 3 | " + nl + "Error in index : 0 | " + nl + "Error Message : The conversion cannot be performed.", info);
        // The raw record is echoed with its trailing newline. A null exception gives an empty
        // string instead of throwing.
        Assert.EndsWith(" | " + nl + "Error in Data Row : x,b\n | " + nl, info);
        Assert.Equal("", ((CsvHelperException)null).GetCsvExceptionInfo());
    }

    /// <summary>
    /// One valid ID is changed in its last digit, cut or lengthened to 12 or 14 characters, or
    /// given letters in place of digits, and each change must fail the check.
    /// </summary>
    [Theory]
    [InlineData("1101700230708", true)]
    [InlineData("1234567890121", true)]
    [InlineData("1101700230709", false)]
    [InlineData("110170023070", false)]
    [InlineData("11017OO230708", false)]
    [InlineData("310060012345X", false)]
    [InlineData("31006001234507", false)]
    public void IsValidCheckPersonIDChecksDigits(string pid, bool valid)
    {
        Assert.Equal(valid, pid.IsValidCheckPersonID());
    }

    [Fact]
    public void IsConvertParsesNumbersElseZero()
    {
        Assert.Equal(42, "42".IsConvertToInt());
        Assert.Equal(3.75m, "3.75".IsConvertToDecimal());
        Assert.Equal(0, "abc".IsConvertToInt());
        Assert.Equal(0m, "abc".IsConvertToDecimal());
    }

    [Fact]
    public void HashStringWithMD5HashesUtf8()
    {
        // Digests are expected as 32 lowercase hex characters. ThrowsAny also accepts subtypes of
        // ArgumentNullException for the null input.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".HashStringWithMD5());
        Assert.Equal("d7c4437feb0fbc4911040a0dd26cfc25", "ก".HashStringWithMD5());
        Assert.ThrowsAny<ArgumentNullException>(() => ((string)null).HashStringWithMD5());
    }
}
