/*
 * Holds the money total, a count per weapon and the currently selected weapon. The constructor
 * seeds four weapons and selects BULLET. UseWeapon spends one unit of the selected weapon, and
 * AddWeapon raises counts.
 */
using System.Collections.Generic;
using Tanq.Models.Weapons;
using UnityEngine;

namespace Tanq.Models.Inventory
{
    [System.Serializable]
    public class Inventory
    {
        [SerializeField] public int money;
        private WeaponId activeWeapon;
        public Dictionary<WeaponId, int> weapons;

        public Inventory(int startMoney)
        {
            money = startMoney;
            weapons = new Dictionary<WeaponId, int>();
            // BULLET keeps its -1 count for good because UseWeapon never decrements it.
            weapons.Add(WeaponId.BULLET, -1);
            weapons.Add(WeaponId.DRILL, 3);
            weapons.Add(WeaponId.GRANADE, 5);
            weapons.Add(WeaponId.NUKE, 2);
            activeWeapon = WeaponId.BULLET;
        }

        public Dictionary<WeaponId, int> GetWeapons()
        {
            return weapons;
        }
        
        public WeaponId GetActiveWeapon()
        {
            return activeWeapon;
        }

        public void SelectWeapon(WeaponId id)
        {
            activeWeapon = id;
        }

        public bool UseWeapon()
        {
            if (activeWeapon != WeaponId.BULLET)
            {
                var qty = weapons[activeWeapon];

                // A count of zero refuses the shot and changes nothing, so DRILL, starting at 3,
                // succeeds three times and then returns false.
                if (qty == 0)
                    return false;

                weapons[activeWeapon] = qty - 1;
            }

            return true;
        }

        public void AddWeapon(WeaponId id, int qty)
        {
            // An unseen id is inserted with qty, and a known id has qty added to it, so
            // AddWeapon(NUKE, 1) on 2 gives 3.
            if (!weapons.ContainsKey(id))
            {
                weapons.Add(id, qty);
            }
            else
            {
                weapons[id] += qty;
            }
        }
    }
}
