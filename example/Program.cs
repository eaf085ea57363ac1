/*
 * Shows the LORLEVEX helpers end to end. It prints configuration values and runs the string checks
 * on each command-line argument. It round-trips a date through the custom JSON converter, reads an
 * enum description, and parses a CSV with a bad Id so that the exception helpers can report the
 * failure.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using LORLEVEX;
using Newtonsoft.Json;

// Settings come from appsettings.json in the working directory.
Console.WriteLine("AppName: " + ConfigReader.Get("AppName"));
Console.WriteLine("Hosts: " + string.Join(", ", ConfigReader.GetArray("Hosts")));

foreach (string arg in args)
{
    // IsConvertToInt and IsConvertToDecimal return 0 instead of throwing, so an argument that is
    // not a number prints 0.
    Console.WriteLine(arg + ": valid person ID " + arg.IsValidCheckPersonID() + ", int " + arg.IsConvertToInt()
        + ", decimal " + arg.IsConvertToDecimal() + ", MD5 " + arg.HashStringWithMD5());
}

string json = JsonConvert.SerializeObject(new Order { Placed = new DateTime(2024, 3, 5, 14, 30, 0) });
// Printing the read-back value with the "s" format shows whether the round trip kept the date and
// time.
Console.WriteLine("JSON: " + json + ", read back: " + JsonConvert.DeserializeObject<Order>(json).Placed.ToString("s"));

Console.WriteLine("Status.Shipped: " + Status.Shipped.GetDescription());

using (var csv = new CsvReader(new StringReader("Id,Name\n1,alpha\nx,beta\n"), CultureInfo.InvariantCulture))
{
    try
    {
        // GetRecords reads rows lazily, so ToList forces every row to be read. The "x" in row 3
        // cannot become an int Id, which raises the exception caught below.
        csv.GetRecords<Item>().ToList();
    }
    catch (CsvHelperException ex)
    {
        Console.WriteLine(ex.GetCsvExceptionInfo());
        Console.WriteLine("Innermost: " + ex.GetInnermostException().Message);
    }
}

class Order
{
    [JsonConverter(typeof(CustomDateTimeConverter))]
    public DateTime Placed { get; set; }
}

class Item
{
    public int Id { get; set; }
    public string Name { get; set; }
}

enum Status
{
    [Description("Shipped to the customer")]
    Shipped
}
