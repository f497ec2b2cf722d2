/*
 * Declares a weapon button's shooting and stopping, hit tests by position and finger, and its
 * IonWeapon.
 */
using UnityEngine;

public interface IWeaponButton 
{
	void shoot();
	bool isGetShooting();

	bool inButton(Vector3 touchPosition);

	bool canShot(Vector3 touchPosition, int fingerId);
	bool canStop(Vector3 touchPosition, int fingerId);

	bool isShooting();
	void stop();

	weapons.IonWeapon getWeapon();
	void setWeapon(weapons.IonWeapon weapon);
}
