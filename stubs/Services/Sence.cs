// Stand-in for the SMS payment sender (Sence) that MainScene declares, a paid service that is not
// rebuilt: a type only, since nothing calls its members.
public class Sence
{
}
