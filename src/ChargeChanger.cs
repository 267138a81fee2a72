/*
 * A trigger volume switches any entering Particle-tagged object to the ChangeTo polarity, playing
 * a sound only when the charge actually differs, while its material alpha pulses.
 */
using UnityEngine;

public class ChargeChanger : MonoBehaviour {

    public Polarity ChangeTo;
    public Renderer Rend;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.gameObject.tag == "Particle" &&
            collision.collider.gameObject.GetComponent<BaseParticle>().Charge != ChangeTo)
        {
			RENSANEXAudio.PlaySound("SFX/Change");
            collision.collider.gameObject.GetComponent<BaseParticle>().SetCharge(ChangeTo);
        }
    }

    private float fStateTimer = 0;

    void Update()
    {
        // Doubling the elapsed time makes the sine repeat every π seconds.
        fStateTimer += Time.deltaTime*2;

        Rend.material.color = new Color(Rend.material.color.r, Rend.material.color.g, Rend.material.color.b, Mathf.Sin(fStateTimer));
    }
}
