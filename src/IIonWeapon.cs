/*
 * Declares cooldown reset plus shot start and stop calls for weapons.
 */
using UnityEngine;
using syvefen;


public interface IIonWeapon
{
	void resetCD();
	void startShot();
	void stopShot();
}
