/*
 * Base for map items that move along negative z at the ground's speed, switch off past a pool
 * limit, and can be knocked up and hidden after one second. CreateItem resets a pooled item before
 * reuse, and Update moves it only while both run flags are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVTETOR;

public class MapItemParent : MonoBehaviour
{
    public MapItemCategory mapItemCategory;
    public Rigidbody myRigibody;
    public bool isActionCheckDeath;
    public virtual void CreateItem(Vector3 pos)
    {
        isActionCheckDeath = false;
        myRigibody.velocity = Vector3.zero;
        myRigibody.angularVelocity = Vector3.zero;
        this.transform.position = pos;
        // Update moves the item in local space, so the rotation left by FlyUp's torque must be
        // cleared here.
        this.transform.rotation = Quaternion.identity;
        this.gameObject.SetActive(true);
    }
    private void Update()
    {
        if (!GroundControl.instance.isRun || !Utils.isRunGame)
        {
            return;
        }
        if (this.gameObject.activeSelf)
        {
            this.transform.Translate(Vector3.back * Time.deltaTime * GroundControl.instance.speedMove);
            if(this.transform.position.z <= GroundControl.instance.posMinPool.position.z)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
    public bool getAction()
    {
        return this.gameObject.activeSelf;
    }

    public void FlyUp()
    {
        myRigibody.AddForce(new Vector3(0, 50, 50));
        myRigibody.AddTorque(Vector3.right * 500);
        isActionCheckDeath = true;
        StartCoroutine(watingHide());
    }

    IEnumerator watingHide()
    {
        // If Update deactivates the item first, this coroutine stops with it.
        yield return new WaitForSeconds(1);
        Hide();
    }
    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
