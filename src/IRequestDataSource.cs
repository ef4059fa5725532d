/// <summary>The card a CardSelectBase request is about (CardData4): its master card id.</summary>
public interface IRequestDataSource
{
	uint APIBBMNFNDC { get; }
	uint ODBNHEMDKKG();
}
