/*
 * Aims the turret at the point where the mouse ray meets a horizontal plane through the turret,
 * easing the rotation each frame. A left click spawns a pooled bullet from the gun. Start creates
 * the bullet and explosion pools.
 */
using System;
using UnityEngine;


    public class Turret : MonoBehaviour
    {
        public Bullet bulletPrefab;
        public Transform gun;
 
        void Start()
        {
            bulletPrefab.CreatePool();
            bulletPrefab.explosionPrefab.CreatePool();
        }
 
        void Update()
        {
            var groundPlane = new Plane(Vector3.up, transform.position);
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            float rayLength;
 
            // Raycast returns false when the ray is parallel to the plane or meets it behind the
            // camera; the turret then neither turns nor fires that frame.
            if (groundPlane.Raycast(ray, out rayLength))
            {
                var pointToLook = ray.GetPoint(rayLength);
                var dir = Vector3.Normalize(pointToLook - transform.position);
                var rot = Quaternion.LookRotation(dir);
                transform.rotation = Quaternion.Lerp(transform.rotation, rot, 10*Time.deltaTime);
 
                if (Input.GetMouseButtonDown(0))
                {
                    bulletPrefab.Spawn(gun.position, gun.rotation);
                }
            }
        }
    }
