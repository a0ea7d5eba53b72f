namespace UnityStandardAssets.ImageEffects
{
}
