/// <summary>
/// Sealed data record whose only field is the HighEndMobileKeyWords string.
/// </summary>
public class HighEndMobileKeyWord:ViSealedData 
{
    public string HighEndMobileKeyWords;
}
