namespace RaldeVik.ReportsCrystal
{
}
