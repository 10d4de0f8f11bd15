/*
 * Flashes stage lights in time with music. About once a frame, a coroutine reads a 1024-bin
 * spectrum from the scene's track, sums it into low, middle and high bands, and compares each sum
 * with a slowly decaying peak. A band above 90% of its peak turns its lights a fresh random
 * colour; otherwise they go black. Pass flags make each band change colour only when it crosses
 * that threshold. The object's name picks which set of materials and lights the script drives.
 */
using UnityEngine;
using System.Collections;

public class MusicController : MonoBehaviour {
	
	private float x=10f;
	private float c1;
	private float c2;
	private float c3;
	private float c;
	
	/// <summary>
	/// Running peak per band. It starts at 0.1 and, while above 0.1×vol, drops by 0.05×vol each
	/// step, so a quiet stretch lowers the threshold.
	/// </summary>
	private float c1_s;
	private float c2_s;
	private float c3_s;
	
	private float[] spectrum;
	
	private Color[] color = {
		Color.white, 
		new Color(0f,3f/255f,204f/255f),
		new Color(1f,216f/255f,0f),
		new Color(192f/255f,0f,1f),
		new Color(1f,1f,1f),
		new Color(1f,24f/255f,0f),
		new Color(0f, 204f/255f, 33f/255f),
	};
	
	private Material[] sofit;
	private Material[] sofit_e;
	/// <summary>
	/// Slot 0 stays empty, and indices 3 and 5 are skipped, so only slots 1, 2, 4 and 6 hold a
	/// light. The filter methods touch only those slots.
	/// </summary>
	private Light[] l;
	private Light[] l_e;
	
	/// <summary>
	/// The track volume is read once in Start. It scales the peak's decay step and floor, so a
	/// quieter track uses smaller steps.
	/// </summary>
	private float vol;
	private AudioSource audio;
	
	private bool lowPassed;
	private bool midPassed;
	private bool highPassed;
	
	private bool scene1;
	
	void Start () {
		scene1 = (name=="scene-1");
		
		if(scene1){
			sofit = new Material[7];
			l = new Light[7];
			audio = GameObject.Find("Music1").GetComponent<AudioSource>();
			vol = GameObject.Find("Music1").GetComponent<AudioSource>().volume;
		}else{
			sofit_e = new Material[7];
			l_e = new Light[7];
			audio = GameObject.Find("Music2").GetComponent<AudioSource>();
			vol = GameObject.Find("Music2").GetComponent<AudioSource>().volume;
		}
		
		
		for(int i=1;i<7;i++){
			if(scene1) sofit[i] = GameObject.Find("light_"+i.ToString()).renderer.material;
			else sofit_e[i] = GameObject.Find("light_e"+i.ToString()).renderer.material;
			
			if( i!=3 && i!=5){
				if(scene1) l[i] = GameObject.Find("Point_L"+i.ToString()).GetComponent<Light>();
				else l_e[i] = GameObject.Find("Point_eL"+i.ToString()).GetComponent<Light>();
			}
		}
		
		c1_s = c2_s = c3_s = 0.1f;
		// Starting the flags at true means the first below-threshold step blackens the lights
		// once.
		lowPassed=midPassed=highPassed=true;
		
		StartCoroutine(MyUpdate());
	}
	
	IEnumerator MyUpdate(){
		
		yield return new WaitForSeconds(0.1f);
		
		while(true){
			spectrum = audio.GetSpectrumData(1024,0,FFTWindow.BlackmanHarris);
			
			c1 = c2 = c3 = 0.0f;
			for(int i=0;i<=14;i++)
				c1+=spectrum[i];
			for(int i=14;i<=400;i++)
				c2+=spectrum[i];
			for(int i=400;i<1024;i++)
				c3+=spectrum[i];
			
			// Example with vol 1: a sum of 0.3 lifts the peak from 0.1 to 0.3, which then decays
			// to 0.25, and 0.3 > 0.225 turns the lights on. The next step, with a sum of 0.2,
			// drops the peak to 0.2, and 0.2 > 0.18 keeps them on.
			if(c1>c1_s)c1_s=c1;
			if(c1_s>0.1f*vol)c1_s-=0.05f*vol;
			if(c1>c1_s*0.9f){lowPassFilter(1);}else{lowPassFilter(2);}
			
			if(c2>c2_s)c2_s=c2;
			if(c2_s>0.1f*vol)c2_s-=0.05f*vol;
			if(c2>c2_s*0.9f){midPassFilter(1);}else{midPassFilter(2);}
			
			if(c3>c3_s)c3_s=c3;
			if(c3_s>0.1f*vol)c3_s-=0.05f*vol;
			if(c3>c3_s*0.9f){highPassFilter(1);}else{highPassFilter(2);}
			
			// Waiting deltaTime makes each pass last about one frame.
			yield return new WaitForSeconds(Time.deltaTime);
			
		}
	}
	
	/// <summary>
	/// Case 1 turns the lights on and case 2 turns them off. Each acts only when the flag shows the
	/// other state, so repeated calls in the same state change nothing.
	/// </summary>
	void lowPassFilter(int param){
		switch(param){
			
			case 1:
				if(lowPassed==false){
					
					Color color2 = new Color(Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f));
				
					if(scene1){
						// The fixture's emissive material colour and the matching point light get
						// the same random colour.
						sofit[1].SetColor("_EmisColor",color2);
						sofit[6].SetColor("_EmisColor",color2);
						
						//light
						l[1].color = color2;
						l[6].color = color2;
					}else{
						sofit_e[2].SetColor("_EmisColor",color2);
						sofit_e[5].SetColor("_EmisColor",color2);
						
						//light
						l_e[2].color = color2;
					}
					lowPassed=true;
				}
				break;
				
			case 2:
				if(lowPassed==true){
					Color color3 = Color.black;
				
					if(scene1){
						sofit[1].SetColor("_EmisColor",color3);
						sofit[6].SetColor("_EmisColor",color3);
						//light
						l[1].color = color3;
						l[6].color = color3;
					}else{
						sofit_e[2].SetColor("_EmisColor",color3);
						sofit_e[5].SetColor("_EmisColor",color3);
						//light
						l_e[2].color = color3;
					}
					lowPassed=false;
				}
				break;
		}
	}
	
	void midPassFilter(int param){
		switch(param){
			
			case 1:
				if(midPassed==false){
					Color color2 = new Color(Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f));
					
					if(scene1){
						sofit[2].SetColor("_EmisColor",color2);
						sofit[4].SetColor("_EmisColor",color2);
						//light
						l[2].color = color2;
						l[4].color = color2;
					}else{
						sofit_e[3].SetColor("_EmisColor",color2);
						sofit_e[4].SetColor("_EmisColor",color2);
				
						//light
						l_e[4].color = color2;
					}
					midPassed=true;
				}
				break;
				
			case 2:
				if(midPassed==true){
					Color color3 = Color.black;
					if(scene1){
						sofit[2].SetColor("_EmisColor",color3);
						sofit[4].SetColor("_EmisColor",color3);
						//light
						l[2].color = color3;
						l[4].color = color3;
					}else{
						sofit_e[3].SetColor("_EmisColor",color3);
						sofit_e[4].SetColor("_EmisColor",color3);
						//light
						l_e[4].color = color3;
					}
					midPassed=false;
				}
				break;
		}
	}
	
	void highPassFilter(int param){
		switch(param){
			
			case 1:
				if(highPassed==false){
					Color color2 = new Color(Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f),Random.Range(0.0f, 1.0f));
					
					if(scene1){
				 		sofit[3].SetColor("_EmisColor",color2);
						sofit[5].SetColor("_EmisColor",color2);
					}else{
						sofit_e[1].SetColor("_EmisColor",color2);
						sofit_e[6].SetColor("_EmisColor",color2);
						//light
						l_e[1].color = color2;
						l_e[6].color = color2;
					}
					highPassed=true;
				}
				break;
				
			case 2:
				if(highPassed==true){
					Color color3 = Color.black;
					
					if(scene1){
						sofit[3].SetColor("_EmisColor",color3);
						sofit[5].SetColor("_EmisColor",color3);
					}else{
						sofit_e[1].SetColor("_EmisColor",color3);
						sofit_e[6].SetColor("_EmisColor",color3);
						//light
						l_e[1].color = color3;
						l_e[6].color = color3;
					}
					highPassed=false;
				}
				break;
		}
	}
}
