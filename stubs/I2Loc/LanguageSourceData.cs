// Stand-in for I2 Localization's LanguageSourceData (src/I2/Loc's ILanguageSource names it; src reads no member of it).
namespace I2.Loc
{
    public class LanguageSourceData
    {
    }
}
