// Stand-in for the game's servers: the test bed's files on the content server, under /draco_dev_cdn/
// (the path TestBed reads from the base address): the list "_list.txt", one file name a line, and
// each race file, tab separated: a heading line; one line a car (car number, then the 34 spec
// values RaceCarData takes); "---"; a heading; the race (track, reverse, laps, start position from
// 1, solver iterations max and min, an unread field, rain, wrong way, hurdles); a heading; the ten
// control sensitivities. The list also names a file of the old format, whose car lines lack the
// last five specs (30 fields): the test bed turns it down, as its code does.
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class GameServer
{
    const string TestBedPath = "/draco_dev_cdn/";

    static Dictionary<string, string> TestBedFiles => new Dictionary<string, string>   // made on request, from the car tables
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
    /// Each car's specs as a race takes them from the car tables (RaceCarData): its level 1 speeds,
    /// accelerations, grips and nitro volume (447-449, 444-446, 441-443, 450), its nitro charge (670,
    /// in ten-thousandths) and the car keys (458, 461-469, 471) in hundredths; the common table's
    /// keys (the stand-in sends none) and the friction and bounce combine modes 0 (average).
    /// </summary>
    static string TestBedFile(int[] cars, string race, int specCount)
    {
        int[] keys = { 447, 448, 449, 444, 445, 446, 441, 442, 443, 670, 458, 450, 0, 0, 461, 0, 0, 462, 0, 471, 0, 463, 0, 0, 0, 0, 464, 465, 469, 466, 467, 468, 0, 0 };
        StringBuilder file = new StringBuilder("car\tspecs\n");
        foreach (int car in cars)
        {
            tellalix.protocol.game_car_info info = GameTables.Cars.GetCarTable()[(short)car];
            Dictionary<short, int> level = info.GetLevelStatTableInfo().GetLevelStatTable()[1].GetPropTable();
            IEnumerable<string> specs = keys.Take(specCount).Select(key =>
                (key == 670 ? info.GetPropTable(670) * 0.0001f : (key >= 441 && key <= 450 ? level.GetValueOrDefault((short)key) : info.GetPropTable((short)key)) * 0.01f)
                .ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.Append(car + "\t" + string.Join("\t", specs) + "\n");
        }
        file.Append("---\ntrack\treverse\tlaps\tstart\tsolver max\tsolver min\t-\train\twrong way\thurdles\n");
        file.Append(race + "\n");
        file.Append("sensitivities\n");
        file.Append(string.Join("\t", Enumerable.Repeat("0.5", 10)) + "\n");
        return file.ToString();
    }
}
