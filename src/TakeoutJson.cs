namespace WindowsFormsApp1
{
    // The parts of a Takeout JSON sidecar that ProcessFiles reads.

    public class PeopleProps
    {
        public string name { get; set; }
    }

    public class photoTakenTime
    {
        // Takeout writes it as a string of seconds since 1970 (UTC).
        public long timestamp { get; set; }
    }

    public class geoData
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
    }
}
