using UnityEngine;

public class GoodTriger : MonoBehaviour
{
    public float totleGoods;

    private bool isFenLi;

    /// <summary>
    /// Separates the goods from the truck, so they no longer count.
    /// </summary>
    public void FenLi()
    {
        isFenLi = true;
    }

    void OnTriggerEnter(Collider other)
    {
        ChangeGoods(other, 1);
    }

    void OnTriggerExit(Collider other)
    {
        ChangeGoods(other, -1);
    }

    void ChangeGoods(Collider other, int change)
    {
        if (!isFenLi && other.gameObject.tag == "Good")
        {
            totleGoods += change;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }
}
