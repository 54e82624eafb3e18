/// <summary>
/// One car's progress in BaseGameLogic's rank table: the lap markers it has passed (-1 before the
/// start line). Sorting puts the car with the most markers first; cars level on markers keep their
/// previous order (index), so the one that got there first stays ahead.
/// </summary>
public class CarLapInfo : System.IComparable<CarLapInfo>
{
	public int carNo;
	public int index;
	public int markersPassed;

	public int NumLapsCompleted()
	{
		return markersPassed / RaceManager.instance.raceData.lapMarkerTransforms.Length;
	}

	public int CompareTo(CarLapInfo other)
	{
		if (markersPassed != other.markersPassed)
		{
			return other.markersPassed.CompareTo(markersPassed);
		}
		return index.CompareTo(other.index);
	}
}
