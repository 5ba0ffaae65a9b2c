// Stand-in for the Supersonic (ironSource) SDK's placement: the ad placement a rewarded video
// paid out for. The game reads nothing from it.
public class SupersonicPlacement
{
}
