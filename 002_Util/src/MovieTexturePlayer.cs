/*
 * Empty concrete subclass so the abstract player base can be created as a component.
 */
using UnityEngine;

public class MovieTexturePlayer : MovieTexturePlayerBase
{
}
