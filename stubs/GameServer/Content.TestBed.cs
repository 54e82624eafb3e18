// Stand-in for the game's servers: the test bed's files on the content server, under /draco_dev_cdn/
// (the path TestBed reads from the base address): the list "_list.txt", one file name a line, and
// each race file, tab separated: a heading line; one line a car (car number, then the 34 spec
// values RaceCarData takes); "---"; a heading; the race (track, reverse, laps, start position from
// 1, solver iterations max and min, an unread field, rain, wrong way, hurdles); a heading; the ten
// control sensitivities. The list also names an old file whose car lines have 30 fields, which the
// test bed turns down.
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class GameServer
{
    const string TestBedPath = "/draco_dev_cdn/";

    static readonly Dictionary<string, string> TestBedFiles = new Dictionary<string, string>
    {
        { "two_cars_dry.txt", TestBedFile(new[] { 1201, 1211 }, "1\tfalse\t2\t1\t6\t4\t0\tfalse\t0\t0", 34) },
        { "three_cars_rain.txt", TestBedFile(new[] { 1201, 1211, 2201 }, "2\ttrue\t3\t2\t6\t4\t0\ttrue\t0\t1", 34) },
        { "old_format.txt", TestBedFile(new[] { 1201, 1211 }, "1\tfalse\t2\t1\t6\t4\t0\tfalse\t0\t0", 29) },
    };

    static byte[] TestBedContent(string name)
    {
        if (name == "_list.txt")
        {
            return Encoding.UTF8.GetBytes(string.Join("\n", TestBedFiles.Keys));
        }
        string file;
        return TestBedFiles.TryGetValue(name, out file) ? Encoding.UTF8.GetBytes(file) : null;
    }

    /// <summary>
    /// Each car's specs: speeds, accelerations and grips 1.0, the rest 0.5, the friction and bounce
    /// combine modes 0 (average).
    /// </summary>
    static string TestBedFile(int[] cars, string race, int specCount)
    {
        StringBuilder file = new StringBuilder("car\tspecs\n");
        foreach (int car in cars)
        {
            IEnumerable<string> specs = Enumerable.Range(1, specCount).Select(i => i <= 9 ? "1.0" : i == 25 || i == 26 ? "0" : "0.5");
            file.Append(car + "\t" + string.Join("\t", specs) + "\n");
        }
        file.Append("---\ntrack\treverse\tlaps\tstart\tsolver max\tsolver min\t-\train\twrong way\thurdles\n");
        file.Append(race + "\n");
        file.Append("sensitivities\n");
        file.Append(string.Join("\t", Enumerable.Repeat("0.5", 10)) + "\n");
        return file.ToString();
    }
}
