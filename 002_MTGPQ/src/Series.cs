// The series the account service keeps for the story mode: INFINITE is below every series, and the service reads it as its default series
public static class Series
{
	public const int INFINITE = -1;
}
